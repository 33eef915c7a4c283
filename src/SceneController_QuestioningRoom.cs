/*
 * Questioning-room scene: after 0.5 s, it marks the room as visited and subscribes a handler that
 * opens the character's conversation; Escape returns to PoliceOffice.
 */
using UnityEngine;
using System.Collections;

public class SceneController_QuestioningRoom : MonoBehaviour {
	
	public OTObject Jake;
	
	private void JakeInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp (0)) {
			OT.CreateObject("ConversationJake");
		}
	}
	
	protected System.Collections.IEnumerator DelayedStart()
	{
		while (Time.timeSinceLevelLoad < 0.5f){
			yield return null;
		}
		
		// The visit is recorded after the delay, so leaving the scene within 0.5 s stops the
		// coroutine before the flag is written.
		SaveSystem.MarkRoomAsVisited("QuestioningRoom");
		
		Jake.onInput += JakeInput;
	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine(DelayedStart());
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("PoliceOffice");
		}
	}
}
