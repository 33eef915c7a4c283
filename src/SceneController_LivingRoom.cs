/*
 * Living-room scene with two characters that each open a conversation on a button release. After a
 * 0.5 s delay the handlers are subscribed, and Escape returns to HouseMap.
 */
using UnityEngine;
using System.Collections;

public class SceneController_LivingRoom : MonoBehaviour {
	
	public OTObject Gloria;
	public OTObject Yasmin;
	
	private void GloriaInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp (0)) {
			OT.CreateObject("ConversationGloria");
		}
	}
	
	private void YasminInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp (0)) {
			OT.CreateObject("ConversationYasmin");
		}
	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine(DelayedStart());
		// The room is marked visited right away in Start, so the welcome message appears just
		// once, even if the scene is left before the delay ends.
		if (!SaveSystem.HasVisitedRoom("LivingRoom")){
			OT.CreateObject("WelcomeMessage");
			SaveSystem.MarkRoomAsVisited("LivingRoom");
		}
	}
	
	protected System.Collections.IEnumerator DelayedStart()
	{
		while (Time.timeSinceLevelLoad < 0.5f){
			yield return null;
		}
		
		Gloria.onInput += GloriaInput;
		Yasmin.onInput += YasminInput;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("HouseMap");
		}
	}
}
