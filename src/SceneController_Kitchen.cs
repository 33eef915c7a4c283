/*
 * Kitchen scene with two characters, each of which opens its own conversation on a button release;
 * Escape returns to HouseMap.
 */
using UnityEngine;
using System.Collections;

public class SceneController_Kitchen : MonoBehaviour {
	
	public OTObject Mary;
	public OTObject Matthew;
	
	private void MaryInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp (0)) {
			OT.CreateObject("ConversationMary");
		}
	}
	
	private void MatthewInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp (0)) {
			OT.CreateObject("ConversationMatthew");
		}
	}
	
	/// <summary>
	/// Waits until 0.5 s after load, yielding one frame per loop, before subscribing both handlers,
	/// so earlier clicks on the characters do nothing.
	/// </summary>
	protected System.Collections.IEnumerator DelayedStart()
	{
		while (Time.timeSinceLevelLoad < 0.5f){
			yield return null;
		}
		
		Mary.onInput += MaryInput;
		Matthew.onInput += MatthewInput;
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
