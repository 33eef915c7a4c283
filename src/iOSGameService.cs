using UnityEngine;
using UnityEngine.SocialPlatforms;


#if UNITY_IOS

using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// iOSGameService.
/// </summary>
public class iOSGameService : IGameService 
{
	private GameCenterPlatform platform = new GameCenterPlatform();
	
	/// <summary>
	/// Initialise this instance.
	/// </summary>
	public override void Initialise () 
	{
        GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
        if ( ! platform.localUser.authenticated )
		{
			platform.localUser.Authenticate(null);
		}	
	}
	
	/// <summary>
	/// Signs the in.
	/// </summary>
	public override void SignIn () 
	{
	}
	
	/// <summary>
	/// Signs the out.
	/// </summary>
	public override void SignOut () 
	{
	}
	
	/// <summary>
	/// Determines whether this instance is signed in.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is signed in; otherwise, <c>false</c>.
	/// </returns>
	public override bool IsSignedIn () 
	{
		return platform.localUser.authenticated;
	}

	/// <summary>
	/// Unlocks the achievement.
	/// </summary>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	protected override void UnlockAchievementImpl(string id) 
	{
		// Unlocking is basically just incrementing to 100%.
		platform.ReportProgress(id, 100.0, null);
	}
	
	// Increments the achievement.
	protected override void IncrementAchievementImpl(string id, int numSteps, int total) 
	{
		// Report progress as a percentage.
		float progress = ProgressHelper(id, numSteps, total);
		platform.ReportProgress(id, progress, null);
	}
	
	/// <summary>
	/// Gets the achievement progress.
	/// </summary>
	/// <returns>
	/// The achievement progress.
	/// </returns>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	protected override int GetAchievementProgressImpl(string id)
	{
		return GetProgress(id);
	}
	
	/// <summary>
	/// Shows the UI.
	/// </summary>
	public override void ShowAchievementsUI()
	{
		platform.ShowAchievementsUI();
	}
	
	/// <summary>
	/// Saves the score.
	/// </summary>
	/// <param name='score'>
	/// Score.
	/// </param>
	public override void ReportScoreImpl(string id, long score)
	{
        platform.ReportScore(score, id, null);
	}
	
	/// <summary>
	/// Shows the leaderboards UI.
	/// </summary>
	public override void ShowLeaderboardsUI()
	{
		platform.ShowLeaderboardUI();
	}
	
	/// <summary>
	/// Shows the leaderboard UI.
	/// </summary>
	/// <param name='id'>
	/// Identifier.
	/// </param>
	public override void ShowLeaderboardUIImpl(string id)
	{
		GameCenterPlatform.ShowLeaderboardUI(id, TimeScope.AllTime);
	}
}

#endif
