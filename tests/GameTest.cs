using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game through the host's scene and commands, from an empty settings store.
/// </summary>
public abstract class GameTest
{
	protected readonly GameHost Host = GameHost.Start(null);

	/// <summary>Runs the commands; returns what they printed.</summary>
	protected string Do(params string[] commands)
	{
		return string.Concat(commands.Select(Host.Run));
	}

	/// <summary>Clicks each item in turn, letting its screen change settle.</summary>
	protected void Click(params string[] items)
	{
		foreach (string item in items) Assert.Equal("", Do("click " + item, "wait 0.6"));
	}

	protected void Keys(params string[] keys)
	{
		foreach (string key in keys) Do("key " + key, "wait 0.4");
	}

	protected string[] Lines(string kind)
	{
		return Host.Look().Split('\n').Where(l => l.StartsWith(kind + " ")).Select(l => l.Substring(kind.Length + 1)).ToArray();
	}

	protected string[] Screens() { return Lines("screen"); }

	protected bool Shows(string screen) { return Screens().Contains(screen + "(Clone)"); }

	/// <summary>The text of the visible GUI text of that name, null when none is shown.</summary>
	protected string Text(string name) { return Lines("text").Where(l => l.StartsWith(name + ": ")).Select(l => l.Substring(name.Length + 2)).LastOrDefault(); }

	/// <summary>The texture name of the visible GUI image of that name, null when none is shown.</summary>
	protected string Image(string name) { return Lines("image").Where(l => l.StartsWith(name + ": ")).Select(l => l.Substring(name.Length + 2)).LastOrDefault(); }

	/// <summary>Board lines "NAME TAG ROW COL", the cat first.</summary>
	protected string[] Board() { return Lines("board"); }

	protected string Cat() { return Board().First(l => l.Contains(" Mumma ")).Split(' ', 3)[2]; }

	/// <summary>Opens a level through the menus as a player does: stage pages, level button; its help popup is closed.</summary>
	protected void PlayLevel(int level)
	{
		int stage = (level - 1) / 20 + 1, number = (level - 1) % 20 + 1;
		if (stage > 1) DataHandler.UnBlockAllLevel();
		else if (DataHandler.GetClearedLevelStage1() < number) DataHandler.SetClareLevelStage1(number);
		Click("Play");
		for (int i = 1; i < stage; i++) Do("drag 900 384 200 384", "wait 0.3");
		Click("PlayButton", number.ToString());
		Assert.True(Shows("PlayAreaGui"), "level " + level + " did not start");
		for (int page = 0; page < 2 && Image("Close") != null; page++) Click("Close");
	}
}
