using UnityEngine;

/// <summary>
/// ToolbarButton_CityMap.
/// </summary>
public class ToolbarButton_CityMap : ButtonScript
{
	// Callback.
	protected override void Callback()
	{
		// Loads the city map scene by name, so the scene must be in the build settings.
		Application.LoadLevel("CityMap");
	}
}
