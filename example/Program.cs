// The start: plays the host's part and a scripted session, printing what the screen's texts show.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Lists active DialogWindow-tagged objects, then each active text sprite with non-blank text,
	/// with line breaks shown as " / ".
	/// </summary>
	static void Show(string step)
	{
		Console.WriteLine();
		Console.WriteLine("=== " + step + " (level " + Application.loadedLevelName + ")");
		foreach (GameObject dialog in GameObject.FindGameObjectsWithTag("DialogWindow"))
			Console.WriteLine("[dialog] " + dialog.name);
		foreach (GameObject obj in Engine.Objects)
		{
			OTTextSprite text = obj.GetComponent<OTTextSprite>();
			// Hidden frames and their children are skipped through activeInHierarchy, so only what
			// the screen shows is printed.
			if (text != null && obj.activeInHierarchy && text.text.Trim().Length > 0)
				Console.WriteLine("[" + obj.name + "] " + text.text.Trim().Replace("\n", " / "));
		}
	}

	public static void Main()
	{
		Host.Start();
		Host.Wait(1.5f);
		Show("Splash screen faded in, main menu loaded");
		Host.Wait(5f);
		// Host.Find also sees inactive objects, so this prints true only once the Splash object
		// has been destroyed.
		Show("Splash screen gone: " + (Host.Find("Splash") == null));

		Host.Click("NewGameButton");
		Host.Wait(1f);
		Show("New Game: Errol's home");
		// Closes the newest CloseButton, which belongs to the most recently built dialog.
		Host.Click("CloseButton");
		Host.Click("Map");
		Show("Welcome closed, map touched: city map button shown " + Host.Find("CityMapButton").activeSelf);

		Host.Click("Errol");
		Host.Wait(0.2f);
		Show("Errol: the tutorial");
		foreach (string item in new string[] { "BottomFrameHotspot1", "BottomFrameHotspot2", "BottomFrameHotspot3" })
		{
			Host.Click(item);
			Show("Tutorial menu item " + item);
		}
		Host.Click("CloseButton");

		Host.Click("Errol");
		Host.Wait(0.2f);
		Show("Errol again: the normal conversation");
		Host.Click("BottomFrameHotspot1");
		Show("Topics");
		Host.Click("ChoiceHotspot0");
		Show("A topic's first page");
		Host.Click("NextResponsePageBtn");
		Show("Its next page");
		Host.Click("BottomFrameHotspot2");
		Host.Click("PersonGloria");
		Show("Alibis: Gloria");
		Host.Click("BottomFrameHotspot3");
		Host.Click("PersonThomas");
		Show("Motives: Thomas");
		Host.Click("CloseButton");

		// Each Escape is read in a single frame; the short Wait lets the queued level load and
		// start.
		Host.Press(KeyCode.Escape);
		Host.Wait(0.2f);
		Show("Escape: city map");
		Host.Press(KeyCode.Escape);
		Host.Wait(0.2f);
		Show("Escape: main menu");
		Host.Click("LoadGameButton");
		Host.Wait(0.2f);
		Show("Load Game");
		Host.Press(KeyCode.Escape);
		Host.Wait(0.2f);
		Host.Click("ExitButton");
		Show("Exit: quit requested " + Engine.QuitRequested);
	}
}
