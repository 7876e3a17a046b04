using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives the host as a user would, and hands back what it printed.
/// </summary>
static class Session
{
	public static string Start()
	{
		// A new process would start with the main menu's static first-visit flag clear.
		typeof(MainMenuManager).GetField("startup", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		return Capture(Program.Start);
	}

	public static string Do(params string[] commands) => Capture(() => Array.ForEach(commands, Program.Command));

	public static bool Shown(string name) => Program.Find(name).GetComponent<Renderer>().enabled;

	static string Capture(Action action)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		action();
		return output.ToString();
	}
}
