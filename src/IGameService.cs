/*
 * Base for an achievements-and-leaderboards service. Callers register a readable name for each
 * service id and then use names, while subclasses implement the Impl methods with ids. Unlock
 * flags and incremental step counts persist in PlayerPrefs under the "Unlocked_" and "Progress_"
 * prefixes. Register each name once, because Dictionary.Add throws on a duplicate, and register it
 * before use, because looking up an unregistered name throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class IGameService 
{
	protected Dictionary<string, string> AchievementMap = new Dictionary<string, string>();
	protected Dictionary<string, int> TotalSteps = new Dictionary<string, int>();
	protected Dictionary<string, string> LeaderboardMap = new Dictionary<string, string>();
	
	public void RegisterAchievement(string name, string id)
	{
		AchievementMap.Add(name, id);
	}
	
	public void RegisterIncrementalAchievement(string name, string id, int totalSteps)
	{
		AchievementMap.Add(name, id);
		TotalSteps.Add(name, totalSteps);
	}
	
	public abstract void Initialise();
	public abstract void SignIn();
	public abstract void SignOut();
	public abstract bool IsSignedIn();
	
	public void UnlockAchievement(string name){
		// The Impl call runs first, so if it throws, the local Unlocked_ flag is not written.
		UnlockAchievementImpl(AchievementMap[name]);
		PlayerPrefs.SetInt("Unlocked_" + name, 1);
	}
	
	protected abstract void UnlockAchievementImpl(string id);
	
	public void IncrementAchievement(string name, int numSteps){
		IncrementAchievementImpl(AchievementMap[name], numSteps, TotalSteps[name]);
	}
	
	protected abstract void IncrementAchievementImpl(string id, int numSteps, int total);
	
	protected float ProgressHelper(string key, int numSteps, int total){
		int progress = PlayerPrefs.GetInt("Progress_" + key, 0);
		
		// Clamping keeps the stored count within 0..total; for example, stored 3, numSteps 4 and
		// total 10 give 7 and a return of 70. total is expected to be positive.
		progress = Mathf.Clamp(progress + numSteps, 0, total);
		
		PlayerPrefs.SetInt("Progress_" + key, progress);
		
		return (100f / total) * progress;
	}
	
	// results in a percentage value between 0 and 100
	public int GetAchievementProgress(string name){
		int progress = GetAchievementProgressImpl(AchievementMap[name]);
		// The services give back the stored step count, which is turned into a percentage of the
		// registered total here.
		if (TotalSteps.ContainsKey(name)){
			// Integer division truncates, so 3 of 7 steps gives 300 / 7 = 42.
			return progress * 100 / TotalSteps[name];
		}
		return progress;
	}
	
	protected abstract int GetAchievementProgressImpl(string id);
	
	protected int GetProgress(string key){
		return PlayerPrefs.GetInt("Progress_" + key, 0);
	}
	
	public bool HasUnlockedAchievement(string name){
		// Incremental achievements count as unlocked only when the progress stored under their
		// service id equals the registered total; the Unlocked_ key is not checked for them.
		if (TotalSteps.ContainsKey(name)){
			// This reads Progress_ under the service id, so progress saved through ProgressHelper
			// counts here only when it was keyed by that id.
			return GetProgress(AchievementMap[name]) == TotalSteps[name];
		} else {
			return PlayerPrefs.HasKey("Unlocked_" + name);
		}
		
	}
	
	public abstract void ShowAchievementsUI();
	
	public void RegisterLeaderboard(string name, string id)
	{
		LeaderboardMap.Add(name, id);
	}
	
	public void ReportScore(string name, long score){
		ReportScoreImpl(LeaderboardMap[name], score);
	} 
	
	public abstract void ReportScoreImpl(string id, long score);
	
	public abstract void ShowLeaderboardsUI();
	
	public void ShowLeaderboardUI(string name){
		ShowLeaderboardUIImpl(LeaderboardMap[name]);
	}
	
	public abstract void ShowLeaderboardUIImpl(string id);
}
