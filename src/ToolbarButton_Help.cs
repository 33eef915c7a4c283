using UnityEngine;

/// <summary>
/// ToolbarButton_Help.
/// </summary>
public class ToolbarButton_Help : ButtonScript
{
	// Callback.
	protected override void Callback()
	{
		// Spawns a new popup on every press, so repeated taps can stack several.
		OT.CreateObject ("HelperPopup");
	}
}
