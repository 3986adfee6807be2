/*
 * Counts frames in real-time windows of at least updateInterval seconds, stores their rate in fps0
 * and draws it in blue at screen centre; Start asks for 60 frames per second.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class FPS : MonoBehaviour
{
	public float updateInterval;

	private double lastInterval;

	private int frames;

	public float fps0;

	public Touch touch;

	public FPS()
	{
		this.updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		Application.targetFrameRate = 60;
	}

	public virtual void Update()
	{
		this.frames++;
		float time = Time.realtimeSinceStartup;
		if (time > this.lastInterval + this.updateInterval)
		{
			// Rate over the whole elapsed window, e.g. 31 frames in 0.52 s gives about 59.6.
			this.fps0 = (float)(this.frames / (time - this.lastInterval));
			this.frames = 0;
			this.lastInterval = time;
		}
	}

	public virtual void OnGUI()
	{
		GUI.color = Color.blue;
		GUI.Label(new Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2, 80f, 80f), "fp: " + this.fps0.ToString("f3"));
	}

	public virtual void Main()
	{
	}
}
