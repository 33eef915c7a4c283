/*
 * Serves as a static entry point that forwards every achievement, sign-in and leaderboard call to
 * one shared IGameService. The first Awake creates a DebugGameService, registers 16 achievements
 * using each name as its own id and initialises the service. The service lives in static fields,
 * so it is shared by all instances and survives later Awakes. Every static call needs an Awake to
 * have run first.
 */
using UnityEngine;

public class GameCenter : MonoBehaviour
{
    private static IGameService platform = null;

    private static bool bIsInitialised = false;

    public GameCenter()
    {
    }

    void Awake()
    {
        // Later instances find the service already built and skip creating and registering it
        // again.
        if (platform != null)
            return;

        platform = new DebugGameService ();

        // Each achievement is registered with its name also used as its platform id.
        foreach (string name in new string[] { "Clue_BillOfDagger", "Clue_BillOfMedicine", "Clue_BurnedShoes",
            "Clue_DiaryOfMichael", "Clue_DiaryOfWalter", "Clue_PhialOfMedicine", "Clue_Teacups", "CluedUp", "OldMaster",
            "FindingYourStride", "DeadOverall", "DodgyDetective", "JailBird", "TalkToPravin", "ToKillAMockingbird", "OfficeJob" })
        {
            RegisterAchievement(name, name);
        }

        Initialise();
    }

    public static bool IsInitialised()
    {
        return bIsInitialised;
    }
    
    public static void Initialise()
    {
        // The flag makes repeat calls do nothing, so the service is initialised only once.
        if (bIsInitialised)
            return;
        
        platform.Initialise();
        bIsInitialised = true;
    }

    public static bool IsSignedIn()
    {
        return platform.IsSignedIn();
    }

    public static void SignIn()
    {
        platform.SignIn();
    }

    public static void SignOut()
    {
        platform.SignOut();
    }

    public static void RegisterAchievement(string name, string id)
    {
        platform.RegisterAchievement(name, id);
    }

    public static void RegisterIncrementalAchievement(string name, string id, int steps)
    {
        platform.RegisterIncrementalAchievement(name, id, steps);
    }

    public static void ShowAchievementsUI()
    {
        platform.ShowAchievementsUI();
    }
		
    public static void UnlockAchievement(string name)
    {
        platform.UnlockAchievement(name);
    }
		
    public static void IncrementAchievement(string name, int numSteps)
    {
        platform.IncrementAchievement(name, numSteps);
    }

    public static int GetAchievementProgress(string name)
    {
        return platform.GetAchievementProgress(name);
    }

    public static bool HasUnlockedAchievement(string name)
    {
        return platform.HasUnlockedAchievement(name);
    }

    public static void RegisterLeaderboard(string name, string id)
    {
        platform.RegisterLeaderboard(name, id);
    }

    public static void ShowLeaderboardsUI()
    {
        platform.ShowLeaderboardsUI();
    }

    public static void ShowLeaderboardUI(string name)
    {
        platform.ShowLeaderboardUI(name);
    }
}
