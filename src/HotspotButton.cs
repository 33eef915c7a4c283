/*
 * Makes a room sprite clickable. When the button is released at least 0.5 s after the scene loads,
 * it replaces any open object tagged DialogWindow with the popup named by PopupPrefabName. It also
 * records ClueId as found and requests AchievementId's unlock, skipping each step whose field is
 * empty.
 */
using UnityEngine;


public class HotspotButton : MonoBehaviour
{
	public string PopupPrefabName = string.Empty;
	public string ClueId = string.Empty;
	public string AchievementId;
	
	protected OTObject spriteObj;
	protected OTObject closeButton;

	protected GameObject spawnedObj;
	protected OTObject spawnedSprite;
	protected void mouseDown(OTObject obj)
	{
		if (Time.timeSinceLevelLoad < 0.5f){
			return;
		}
		
		if (Input.GetMouseButtonUp(0)){
			Debug.Log("clicked on " + obj.name);
			if (PopupPrefabName != string.Empty){
				GameObject gO = GameObject.FindWithTag("DialogWindow");
				if (gO != null){
					OT.DestroyObject(gO);
				}
				spawnedObj = OT.CreateObject(PopupPrefabName);
			}

            if (ClueId != string.Empty){

                SaveSystem.MarkClueAsFound(ClueId);
            }

			if (AchievementId != null && AchievementId != string.Empty){
				GameCenter.UnlockAchievement(AchievementId);
			}
		}
	}

	// Use this for initialization
	void Start ()
	{
		// The OTObject is looked up by this GameObject's name, so the two must match for mouseDown
		// to be subscribed.
		spriteObj = OT.ObjectByName(name);
		spriteObj.onInput += mouseDown;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
