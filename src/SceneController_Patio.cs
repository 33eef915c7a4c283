using UnityEngine;

/// <summary>
/// Escape leads back to the house map.
/// </summary>
public class SceneController_Patio : MonoBehaviour 
{
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("HouseMap");
		}
	}
}
