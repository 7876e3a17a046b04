using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives the host as a user would, and hands back what it printed.
/// </summary>
static class Session
{
	public static string Start()
	{
		// A new process would start with the scripts' static fields clear.
		Runner.distanceTraveled = 0;
		typeof(MainMenuManager).GetField("startup", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		return Capture(Program.Start);
	}

	public static string Do(params string[] commands) => Capture(() => Array.ForEach(commands, Program.Command));

	/// <summary>
	/// Opens the easy game with the tutorial off; the tuning runs before the first countdown.
	/// </summary>
	public static void Game(Action<Platform> tune)
	{
		Start();
		Do("tap options", "tap tutorialButton", "tap backButton", "tap newGame", "tap easyButton");
		Player.objects.Select(o => o.GetComponent<Platform>()).Where(p => p != null).ToList().ForEach(tune);
	}

	public static Vector3 At(string name) => Program.Find(name).transform.position;

	public static bool Shown(string name) => Program.Find(name).GetComponent<Renderer>().enabled;

	static string Capture(Action action)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		action();
		return output.ToString();
	}
}
