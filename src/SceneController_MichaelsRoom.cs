/*
 * Michael's-room scene: after a 0.5 s delay, it subscribes a handler that opens the character's
 * conversation on a button release; Escape returns to HouseMap.
 */
using UnityEngine;
using System.Collections;

public class SceneController_MichaelsRoom : MonoBehaviour {
	
	public OTObject Thomas;
	
	private void ThomasInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp (0)) {
			OT.CreateObject("ConversationThomas");
		}
	}
	
	/// <summary>
	/// Until 0.5 s after load, the loop yields once per frame, and only then is the click handler
	/// attached.
	/// </summary>
	protected System.Collections.IEnumerator DelayedStart()
	{
		while (Time.timeSinceLevelLoad < 0.5f){
			yield return null;
		}
		
		Thomas.onInput += ThomasInput;
	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine(DelayedStart());
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("HouseMap");
		}
	}
}
