using UnityEngine;

/// <summary>
/// Escape leads back to the city map.
/// </summary>
public class SceneController_HouseMap : MonoBehaviour {
	

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("CityMap");
		}
	}
}
