/*
 * Holding-cell scene: after 0.5 s, it subscribes the character's click handler, which opens a
 * conversation, and requests the JailBird achievement; Escape returns to PoliceOffice.
 */
using UnityEngine;
using System.Collections;

public class SceneController_HoldingCell : MonoBehaviour {
	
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
		
		Jake.onInput += JakeInput;
		// This request repeats on every entry to the scene, not just the first.
		GameCenter.UnlockAchievement("JailBird");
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
