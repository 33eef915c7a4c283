/*
 * Load runs the before callback after Host.Setup and before Application.LoadLevel, so prefs it
 * sets are in place as the level loads. It then calls Engine.Frame with 0 and then with
 * Host.FrameTime.
 */
using System;
using System.IO;
using UnityEngine;

// Loads a level through the host's builders and lets its objects wake.
static class Play
{
	public static void Load(string level, Action before = null)
	{
		Host.Setup();
		if (before != null)
			before();
		Application.LoadLevel(level);
		Engine.Frame(0);
		Engine.Frame(Host.FrameTime);
	}

	public static T Get<T>(string name)
	{
		return Host.Find(name).GetComponent<T>();
	}

	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
