/*
 * Overrides the ButtonScript callback so that it loads the HouseMap scene.
 */
using UnityEngine;

/// <summary>
/// ToolbarButton_HouseMap.
/// </summary>
public class ToolbarButton_HouseMap : ButtonScript
{
	// Callback.
	protected override void Callback()
	{
		// Loading by name only works if HouseMap is in the build's scene list.
		Application.LoadLevel("HouseMap");
	}
}
