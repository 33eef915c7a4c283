/*
 * Removes the office button and hotspot until the WaltersOffice room has been visited. On Escape,
 * it saves this scene as LastLevel before returning to the main menu.
 */
using UnityEngine;

public class SceneController_CityMap : MonoBehaviour {
	
	public OTObject WaltersOfficeButton;
	public OTObject WaltersOfficeHotspot;

	// Use this for initialization
	void Start () {
		if (!SaveSystem.HasVisitedRoom("WaltersOffice")){
			Destroy(WaltersOfficeButton.gameObject);
			Destroy(WaltersOfficeHotspot.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// The main menu's Load Game reads this key, so a resumed game reopens the city map.
			PlayerPrefs.SetString("LastLevel", Application.loadedLevelName);
			Application.LoadLevel("MainMenu");
		}
	}
}
