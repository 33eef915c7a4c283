using UnityEngine;

/// <summary>
/// Escape returns to the main menu.
/// </summary>
public class SceneController_Credits : MonoBehaviour 
{
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("MainMenu");
		}
	}
}
