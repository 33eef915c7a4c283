/*
 * Runs the opening room. On a first visit, it shows the welcome message, hides the city-map button
 * until the map hotspot is used and marks the room as visited; on later visits the map is
 * available at once. MapCheck gates the Escape shortcut to the city map. Clicking the character
 * opens the tutorial conversation until the talked-to flag is set, then the regular conversation.
 */
using UnityEngine;
using System.Collections;

public class SceneController_ErrolsHome : MonoBehaviour 
{
	public OTObject Errol;
	public OTObject CityMapButton;
	public OTObject MapHotspot;
	
	protected bool MapCheck = false;
	
	private void ErrolInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp (0)) {
			Debug.Log ("MouseButtonUp");
			
			if (!SaveSystem.HasTalkedTo("Errol")){
				OT.CreateObject("ConversationErrol_Tutorial");
			} else
			{
				OT.CreateObject("ConversationErrol");
			}
		}
	}
	
	/// <summary>
	/// Unlike the other handlers, this one has no button-release check.
	/// </summary>
	protected void ShowMapButton(OTObject obj)
	{
		CityMapButton.gameObject.SetActive(true);
		MapCheck = true;
	}
	
	protected System.Collections.IEnumerator DelayedStart()
	{
		// Yields a frame at a time until 0.5 s after load, so input on the character is not
		// handled before then.
		while (Time.timeSinceLevelLoad < 0.5f){
			yield return null;
		}
		
		Errol.onInput += ErrolInput;
	}
	
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(DelayedStart());
		
		if (!SaveSystem.HasVisitedRoom("ErrolsHome")){
			OT.CreateObject("WelcomeMessage");
			CityMapButton.gameObject.SetActive(false);
			MapHotspot.onInput += ShowMapButton;
			// The main menu checks this room's flag, so once it is written, New Game asks before
			// wiping the save.
			SaveSystem.MarkRoomAsVisited("ErrolsHome");
		} else {
			MapCheck = true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (MapCheck && Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("CityMap");
		}
	}
}
