using UnityEngine;

/// <summary>
/// SceneController_WaltersOffice.
/// </summary>
public class SceneController_WaltersOffice : MonoBehaviour
{
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		// Runs every time the scene starts, so the visit mark and the achievement unlock are both
		// requested again on every entry.
		SaveSystem.MarkRoomAsVisited("WaltersOffice");
		GameCenter.UnlockAchievement("OfficeJob");
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
	      // Return to appropriate level.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel("CityMap");
			}
	}
}
