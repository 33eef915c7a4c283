/*
 * Morgue scene. After a 0.5 s delay, it shows the welcome message on the first visit and
 * subscribes the character's click handler; Escape returns to CityMap.
 */
using UnityEngine;
using System.Collections;

public class SceneController_Morgue : MonoBehaviour {
	
	public OTObject Stride;
	
	private void StrideInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp (0)) {
			// The conversation needs at least three of the seven counted clues; with two, for
			// example, the busy description appears instead.
			if (SaveSystem.NumCluesFound() >= 3){
				OT.CreateObject("ConversationStride");
			} else {
				// Show dialog screen
				GameObject gO = GameObject.FindWithTag("DialogWindow");
				if (gO != null){
					OT.DestroyObject(gO);
				}
				OT.CreateObject("DescriptionStrideBusy");
			}
		}
	}
	
	protected System.Collections.IEnumerator DelayedStart()
	{
		while (Time.timeSinceLevelLoad < 0.5f){
			yield return null;
		}
		
		// The visited flag is written after the delay, so leaving within 0.5 s means the welcome
		// message is shown again next time.
		if (!SaveSystem.HasVisitedRoom("Morgue")){
			OT.CreateObject("WelcomeMessage");
			SaveSystem.MarkRoomAsVisited("Morgue");
		}
		
		Stride.onInput += StrideInput;
	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine(DelayedStart());
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("CityMap");
		}
	}
}
