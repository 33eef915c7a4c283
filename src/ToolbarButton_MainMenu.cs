using UnityEngine;

/// <summary>
/// ToolbarButton_MainMenu.
/// </summary>
public class ToolbarButton_MainMenu : ButtonScript
{
	// Callback.
	protected override void Callback()
	{
		// Save last level before going to main menu.
		if(Application.loadedLevelName != "CreditsScreen")
		{
			// The credits screen is never saved as the level to resume.
			PlayerPrefs.SetString("LastLevel", Application.loadedLevelName);
		}
		
		Application.LoadLevel("MainMenu");
	}
}
