/*
 * Sends the map button to the questioning room on the first visit and to the holding cell after
 * that room has been visited.
 */
using UnityEngine;

public class GoToSeeJakeButton : MapHotspotButton
{
    public GoToSeeJakeButton()
    {
    }

    // Use this for initialization
    void Start ()
    {
        base.Start ();

        // This runs after base.Start, so the level chosen here is the value left in LevelName.
        if (SaveSystem.HasVisitedRoom("QuestioningRoom"))
        {
            LevelName = "HoldingCell";
        }
        else
        {
            LevelName = "QuestioningRoom";
        }
    }
}
