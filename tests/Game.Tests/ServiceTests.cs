/*
 * Exercises GameCenter and SaveSystem directly after loading the main menu, and the IVector2 value
 * type. The save tests tie the two together: marking a clue found is expected to unlock its
 * achievement and to count toward the CluedUp and OldMaster totals.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void AchievementsUnlockThroughTheGameCenterOfALevel()
	{
		Play.Load("MainMenu");
		Assert.False(GameCenter.HasUnlockedAchievement("JailBird"));
		GameCenter.UnlockAchievement("JailBird");
		Assert.True(GameCenter.HasUnlockedAchievement("JailBird"));
		Assert.True(GameCenter.IsInitialised());
	}

	[Fact]
	public void IncrementalProgressIsClampedToItsTotalAndUnlocksThere()
	{
		Play.Load("MainMenu");
		GameCenter.RegisterIncrementalAchievement("Sleuth", "sleuth_id", 4);
		// 3 of 4 steps reads as 75 percent. Two more make 5 of 4, which is expected to be held at
		// 100 and to unlock the achievement.
		GameCenter.IncrementAchievement("Sleuth", 3);
		Assert.False(GameCenter.HasUnlockedAchievement("Sleuth"));
		Assert.Equal(75, GameCenter.GetAchievementProgress("Sleuth"));
		GameCenter.IncrementAchievement("Sleuth", 2);
		Assert.Equal(100, GameCenter.GetAchievementProgress("Sleuth"));
		Assert.True(GameCenter.HasUnlockedAchievement("Sleuth"));
	}

	[Fact]
	public void SignInAndOutAndUnregisteredNames()
	{
		Play.Load("MainMenu");
		GameCenter.SignIn();
		Assert.True(GameCenter.IsSignedIn());
		GameCenter.SignOut();
		Assert.False(GameCenter.IsSignedIn());
		// The achievements UI call is logged even when signed out, and unregistered names throw
		// KeyNotFoundException.
		Assert.Contains("ShowAchievementsUI", Play.Log(GameCenter.ShowAchievementsUI));
		Assert.Throws<KeyNotFoundException>(() => GameCenter.UnlockAchievement("NoSuchAchievement"));
		Assert.Throws<KeyNotFoundException>(() => GameCenter.ShowLeaderboardUI("NoSuchBoard"));
	}

	[Fact]
	public void SaveSystemKeepsVisitsPeopleAndCluesUntilTheWipe()
	{
		Play.Load("MainMenu");
		SaveSystem.MarkRoomAsVisited("Kitchen");
		SaveSystem.MarkPersonAsTalkedTo("Mary");
		SaveSystem.MarkClueAsFound("Teacup");
		SaveSystem.MarkClueAsFound("PaintingJakesRoom1");
		Assert.True(SaveSystem.HasVisitedRoom("Kitchen"));
		Assert.False(SaveSystem.HasVisitedRoom("Patio"));
		Assert.True(SaveSystem.HasTalkedTo("Mary"));
		Assert.True(SaveSystem.HasFoundClue("Teacup"));
		Assert.True(GameCenter.HasUnlockedAchievement("Clue_Teacups"));
		// The painting is not counted, so two marks give a count of one.
		Assert.Equal(1, SaveSystem.NumCluesFound());

		SaveSystem.DeleteSavedData();
		Assert.False(SaveSystem.HasVisitedRoom("Kitchen"));
		Assert.False(SaveSystem.HasTalkedTo("Mary"));
		Assert.Equal(0, SaveSystem.NumCluesFound());
	}

	[Fact]
	public void AllSevenCluesUnlockCluedUpAndTheSixPaintingsOldMaster()
	{
		Play.Load("MainMenu");
		string[] clues = { "Bill of Dagger", "Bill of Medicine", "Burned shoes", "Diary of Michael", "Diary of Walter", "Phial of Medicine", "Teacup" };
		string[] paintings = { "PaintingJakesRoom1", "PaintingJakesRoom2", "PaintingJakesRoom3", "PaintingMichaelsRoom1", "PaintingMichaelsRoom2", "PaintingWaltersOffice1" };
		for (int i = 0; i < 7; i++)
		{
			// CluedUp must stay locked until the seventh clue, and OldMaster until the sixth
			// painting. Paintings leave the clue count at 7.
			Assert.False(GameCenter.HasUnlockedAchievement("CluedUp"));
			SaveSystem.MarkClueAsFound(clues[i]);
		}
		Assert.Equal(7, SaveSystem.NumCluesFound());
		Assert.True(GameCenter.HasUnlockedAchievement("CluedUp"));
		Assert.True(GameCenter.HasUnlockedAchievement("Clue_DiaryOfWalter"));
		for (int i = 0; i < 6; i++)
		{
			Assert.False(GameCenter.HasUnlockedAchievement("OldMaster"));
			SaveSystem.MarkClueAsFound(paintings[i]);
		}
		Assert.True(GameCenter.HasUnlockedAchievement("OldMaster"));
		Assert.Equal(7, SaveSystem.NumCluesFound());
	}

	[Fact]
	public void IVector2ZeroCloneEqualsAndText()
	{
		IVector2 v = new IVector2(3, 4);
		// Clone gives a separate copy, so changing copy.x leaves v equal to (3, 4). ToString
		// prints "(3,4)" with no space.
		IVector2 copy = v.Clone();
		copy.x = 5;
		Assert.True(IVector2.zero.Equals(new IVector2()));
		Assert.False(v.Equals(copy));
		Assert.True(v.Equals(new IVector2(3, 4)));
		Assert.Equal("at (3,4)", "at " + v);
	}
}
