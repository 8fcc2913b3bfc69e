using System;
using System.IO;
using UnityEngine;

// Starts the game anew through the example's host for each test, and keeps what the game logs.
public abstract class Play : IDisposable
{
	// Pulls of the buckle (world units) that play each event on the first level's field
	protected const string Goal = "shot:-0.16,-1.5", Wall = "shot:0.4,-0.1", Post = "shot:-0.265,-1.5", LeftPost = "shot:0.265,-1.5", SoClose = "shot:-0.405,-1.5",
		DeadZone = "shot:-0.53,-1.5", DefenderHit = "shot:0.34,-1.1", Straight = "shot:0,-1.5", Slow = "shot:0,-0.2";

	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
		Player.Start();
	}

	public void Dispose() => Console.SetOut(console);

	// What the game logged during these actions
	protected string Do(params string[] actions)
	{
		int start = log.GetStringBuilder().Length;
		foreach (string action in actions)
			Player.Act(action);
		return log.ToString().Substring(start);
	}

	protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
