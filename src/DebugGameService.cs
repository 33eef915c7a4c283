/*
 * Implements IGameService by logging each call. Sign-in state is a flag held in memory, and
 * achievement unlocks and score reports go only to the log. GameCenter creates this service on its
 * first Awake.
 */
using UnityEngine;

public class DebugGameService : IGameService
{
    /// <summary>
    /// Set by SignIn and cleared by SignOut; it starts false with each new instance.
    /// </summary>
    private bool bSignedIn = false;
    
    public DebugGameService()
    {
    }
    
    public override void Initialise()
    {
        Debug.Log("DebugGameService::Initialise");
    }
    
    public override void SignIn()
    {
        Debug.Log("DebugGameService::SignIn");
        bSignedIn = true;
    }
    
    public override void SignOut()
    {
        Debug.Log("DebugGameService::SignOut");
        bSignedIn = false;
    }
    
    public override bool IsSignedIn()
    {
        return bSignedIn;
    }
    
    protected override void UnlockAchievementImpl(string id)
    {
        Debug.Log("DebugGameService::UnlockAchievementImpl - " + id);
    }
    
    protected override void IncrementAchievementImpl(string id, int numSteps, int total)
    {
        Debug.Log("Incremental progress: " + ProgressHelper(id, numSteps, total));
    }
    
    protected override int GetAchievementProgressImpl(string id)
    {
        return GetProgress(id);
    }
    
    public override void ShowAchievementsUI()
    {
        Debug.Log("DebugGameService::ShowAchievementsUI");
    }
    
    public override void ReportScoreImpl(string id, long score)
    {
        Debug.Log("DebugGameService::ReportScoreImpl - " + id + " - " + score);
    }
    
    public override void ShowLeaderboardsUI()
    {
        Debug.Log("DebugGameService::ShowLeaderboardsUI");
    }
    
    public override void ShowLeaderboardUIImpl(string id)
    {
        Debug.Log("DebugGameService::ShowLeaderboardUI - " + id);
    }
}
