using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start of the game: builds the scene, runs the engine's frames at a fixed 1/60 s and turns typed
/// commands into input (see the README). Tests use it the same way.
/// </summary>
public class GameHost
{
	/// <summary>Set by "quit" or by the game's Application.Quit.</summary>
	public bool Quit;
	GameObject music;

	/// <summary>Resets the engine and builds a fresh scene; prefsFile null keeps the settings in memory only.</summary>
	public static GameHost Start(string prefsFile)
	{
		Engine.Reset();
		ObstacleLoader._LevelObjects.Clear();
		Resources.DataFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		PlayerPrefs.FilePath = prefsFile;
		var host = new GameHost { music = SceneBuilder.Build() };
		host.Frames(30);
		return host;
	}

	void Frames(int n)
	{
		for (int i = 0; i < n && !Quit; i++)
		{
			Engine.Frame();
			Quit = Engine.QuitRequested;
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command line and returns what it prints.</summary>
	public string Run(string line)
	{
		string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return "";
		try
		{
			switch (a[0])
			{
				case "click": return Click(line.Trim().Substring(5).Trim());
				case "key":
					if (!Enum.TryParse(a[1], true, out KeyCode key)) return "unknown key " + a[1] + "\n";
					Input.PressKey(key);
					Frames(1);
					return "";
				case "tap":
					var tiles = GameObject.Find("TileManager").GetComponent<TileManager>();
					Vector3 p = Camera.main.WorldToScreenPoint(tiles.GetPositionOfIndex(int.Parse(a[1]), int.Parse(a[2])));
					Press(p, p, 0);
					return "";
				case "drag": Press(new Vector3(F(a[1]), F(a[2]), 0), new Vector3(F(a[3]), F(a[4]), 0), 8); return "";
				case "wait": Frames((int)Math.Round(F(a[1]) * 60)); return "";
				case "look": return Look();
				case "quit": Quit = true; return "";
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) { return "bad command: " + line + "\n"; }
		return "unknown command " + a[0] + "\n";
	}

	/// <summary>Mouse down at one point for a frame, moves over some frames, up at the other point the next frame.</summary>
	void Press(Vector3 from, Vector3 to, int moves)
	{
		Input.SetMouse(from, true, false);
		Frames(1);
		for (int i = 1; i <= moves; i++)
		{
			Input.SetMouse(Vector3.Lerp(from, to, i / (moves + 1f)), false, false);
			Frames(1);
		}
		Input.SetMouse(to, false, true);
		Frames(1);
	}

	static bool On(Behaviour b) { return b != null && b.enabled; }

	/// <summary>Live, active, enabled GUI elements with their spot on screen, oldest first.</summary>
	static GameObject[] Visible()
	{
		return Engine.LiveObjects().Where(g => g.activeInHierarchy && (On(g.guiTexture) || On(g.guiText))
			&& g.transform.position.x >= 0 && g.transform.position.x <= 1 && g.transform.position.y >= 0 && g.transform.position.y <= 1).ToArray();
	}

	/// <summary>A click as the engine delivers it on a GUI element: mouse down one frame, up (as a button) the next.</summary>
	string Click(string name)
	{
		GameObject go = Visible().LastOrDefault(g => g.name == name);
		if (go == null) return "no visible item " + name + "\n";
		var pos = new Vector3(go.transform.position.x * UnityEngine.Screen.width, go.transform.position.y * UnityEngine.Screen.height, 0);
		Input.SetMouse(pos, true, false);
		go.SendMessage("OnMouseDown");
		Frames(1);
		if (Quit) return "";
		Input.SetMouse(pos, false, true);
		if (go != null)
		{
			go.SendMessage("OnMouseUp");
			go.SendMessage("OnMouseUpAsButton");
		}
		Frames(1);
		return "";
	}

	static string Sound(AudioSource s)
	{
		return (s.clip != null ? s.clip.name : "-") + (s.isPlaying ? " playing" : " stopped") + (s.mute ? " muted" : " on");
	}

	/// <summary>What a player would see and hear now, one line per thing.</summary>
	public string Look()
	{
		var o = new StringBuilder();
		foreach (GameObject g in Engine.LiveObjects().Where(g => g.transform.parent == null && g.activeInHierarchy && g.GetComponent<GUIItemsManager>() != null))
			o.Append("screen " + g.name + "\n");
		foreach (GameObject g in Visible())
		{
			if (On(g.guiText)) o.Append("text " + g.name + ": " + g.guiText.text + "\n");
			if (On(g.guiTexture)) o.Append("image " + g.name + ": " + (g.guiTexture.texture != null ? g.guiTexture.texture.name : "-") + "\n");
		}
		var tiles = GameObject.Find("TileManager").GetComponent<TileManager>();
		foreach (GameObject g in ObstacleLoader._LevelObjects.Where(g => g != null).OrderBy(g => g.tag != "Mumma"))
		{
			Vector2 v = tiles.GetTileIndexOfPosition(g.transform.position);
			o.Append("board " + g.name + " " + g.tag + " " + (int)v.y + " " + (int)v.x + "\n");
		}
		o.Append("music " + Sound(music.audio) + "\n");
		foreach (GameObject g in Engine.LiveObjects().Where(g => g != music && g.audio != null && g.audio.clip != null))
			o.Append("sound " + g.name + " " + Sound(g.audio) + "\n");
		foreach (string s in Engine.GuiDrawn) o.Append("gui " + s + "\n");
		return o.ToString();
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		string prefs = "game.prefs";
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--prefs") prefs = args[i + 1];
		GameHost host = GameHost.Start(prefs);
		string line;
		while (!host.Quit && (line = Console.ReadLine()) != null) Console.Write(host.Run(line));
	}
}
