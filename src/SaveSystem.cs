/*
 * Stores story progress as PlayerPrefs integers keyed by id plus a suffix ("_Visited",
 * "_TalkedTo", "_Found"), where 1 means set and a missing key reads as 0. MarkClueAsFound also
 * drives achievements: one per counted clue, "CluedUp" once all seven counted clues are found, and
 * "OldMaster" once all six painting ids are found. Of the setters, MarkRoomAsVisited alone calls
 * PlayerPrefs.Save.
 */
using UnityEngine;
using System.Collections.Generic;

public static class SaveSystem 
{
	private static Dictionary<string, int> ai;

	public static bool HasVisitedRoom(string RoomId)
	{
		Debug.Log("HasVisitedRoom " + RoomId);
		
		// Any stored value other than 1 reads as not visited.
		int flag = PlayerPrefs.GetInt(RoomId + "_Visited", 0);
		return flag == 1;
	}
	
	public static void MarkRoomAsVisited(string RoomId)
	{
		Debug.Log("MarkRoomAsVisited " + RoomId);
		PlayerPrefs.SetInt(RoomId + "_Visited", 1);
		PlayerPrefs.Save();
	}

	// PersonId		Person's name e.g. "Mary"
	public static bool HasTalkedTo(string PersonId)
	{
		Debug.Log("HasTalkedTo " + PersonId);
		
		int flag = PlayerPrefs.GetInt(PersonId + "_TalkedTo", 0);
		if (flag == 1){
			return true;
		}
		
		return false;
	}
	
	public static void MarkPersonAsTalkedTo(string PersonId)
	{
		Debug.Log("MarkPersonAsTalkedTo " + PersonId);
		PlayerPrefs.SetInt(PersonId + "_TalkedTo", 1);
	}
    
	public static bool HasFoundClue(string ClueId)
	{
		int flag = PlayerPrefs.GetInt(ClueId + "_Found", 0);
		if (flag == 1){
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Counts just these seven ids. Painting ids are marked through the same method but never
	/// counted here, so they don't affect NumCluesFound or the clue threshold in the Morgue scene.
	/// </summary>
	public static int NumCluesFound(){
		int numClues = 0;
		if (HasFoundClue("Bill of Dagger")){
			numClues ++;
		}
		if (HasFoundClue("Bill of Medicine")){
			numClues ++;
		}
		if (HasFoundClue("Burned shoes")){
			numClues ++;
		}
		if (HasFoundClue("Diary of Michael")){
			numClues ++;
		}
		if (HasFoundClue("Diary of Walter")){
			numClues ++;
		}
		if (HasFoundClue("Phial of Medicine")){
			numClues ++;
		}
		if (HasFoundClue("Teacup")){
			numClues ++;
		}
		Debug.Log("NumCluesFound: " + numClues);
		return numClues;
	}
	
	private static bool HasFoundAllClues(){
		// The 7 must equal the number of ids checked in NumCluesFound; adding a clue there
		// requires changing this.
		return NumCluesFound() == 7;
	}
	
	private static bool HasFoundAllPaintings(){
		if (!HasFoundClue("PaintingJakesRoom1")){
			return false;
		}
		if (!HasFoundClue("PaintingJakesRoom2")){
			return false;
		}
		if (!HasFoundClue("PaintingJakesRoom3")){
			return false;
		}
		if (!HasFoundClue("PaintingMichaelsRoom1")){
			return false;
		}
		if (!HasFoundClue("PaintingMichaelsRoom2")){
			return false;
		}
		if (!HasFoundClue("PaintingWaltersOffice1")){
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// The flag is stored before the set checks run, so the clue that completes a set triggers its
	/// achievement. Marking a clue again repeats every unlock request, and ids outside the switch
	/// only set the flag.
	/// </summary>
	public static void MarkClueAsFound(string ClueId)
	{
		Debug.Log("MarkClueAsFound " + ClueId);
		PlayerPrefs.SetInt(ClueId + "_Found", 1);
		switch (ClueId){
		case "Bill of Dagger":
			GameCenter.UnlockAchievement("Clue_BillOfDagger");
			break;
		case "Bill of Medicine":
			GameCenter.UnlockAchievement("Clue_BillOfMedicine");
			break;
		case "Burned shoes":
			GameCenter.UnlockAchievement("Clue_BurnedShoes");
			break;
		case "Diary of Michael":
			GameCenter.UnlockAchievement("Clue_DiaryOfMichael");
			break;
		case "Diary of Walter":
			GameCenter.UnlockAchievement("Clue_DiaryOfWalter");
			break;
		case "Phial of Medicine":
			GameCenter.UnlockAchievement("Clue_PhialOfMedicine");
			break;
		case "Teacup":
			GameCenter.UnlockAchievement("Clue_Teacups");
			break;
		}
		
		if (HasFoundAllClues()){
			GameCenter.UnlockAchievement("CluedUp");
		}
		
		if (HasFoundAllPaintings()){
			GameCenter.UnlockAchievement("OldMaster");
		}
		
	}
	
	public static void DeleteSavedData()
	{
		Debug.Log("DeleteSavedData");
		// DeleteAll removes every PlayerPrefs key, including LastLevel and the Unlocked_ and
		// Progress_ keys written by IGameService.
		PlayerPrefs.DeleteAll();
	}
	
}
