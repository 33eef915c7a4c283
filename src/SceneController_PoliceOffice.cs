/*
 * Police-office scene: after 0.5 s, it subscribes a handler that opens the character's
 * conversation and requests the TalkToPravin achievement; Escape returns to CityMap.
 */
using UnityEngine;
using System.Collections;

public class SceneController_PoliceOffice : MonoBehaviour 
{
	public OTObject Pravin;
	
	private void PravinInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp (0)) {
			OT.CreateObject("ConversationPravin");
			// This unlock request runs on every release over the character, not just the first.
			GameCenter.UnlockAchievement("TalkToPravin");
		}
	}
	
	protected System.Collections.IEnumerator DelayedStart()
	{
		while (Time.timeSinceLevelLoad < 0.5f){
			yield return null;
		}
		
		Pravin.onInput += PravinInput;
	}
	
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(DelayedStart());
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("CityMap");
		}
	}
}
