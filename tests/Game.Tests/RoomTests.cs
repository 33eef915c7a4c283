/*
 * Walks the house and city levels, checking characters, hotspots, toolbar buttons and Escape
 * routes. Talk expects a character clicked straight after loading to open nothing and, after a 0.4
 * wait, to open the prefab named "Conversation" plus the character's name. Escape loads a room and
 * checks where the key leads.
 */
using UnityEngine;
using Xunit;

public class RoomTests
{
	static void Escape(string room, string to)
	{
		Play.Load(room);
		Host.Press(KeyCode.Escape);
		Assert.Equal(to, Application.loadedLevelName);
	}

	static void Talk(string room, string character)
	{
		Play.Load(room);
		Host.Click(character);
		Assert.Null(Host.Find("Conversation" + character));
		Host.Wait(0.4f);
		Host.Click(character);
		Assert.NotNull(Host.Find("Conversation" + character));
	}

	[Fact]
	public void WalkTheRooms()
	{
		Talk("Kitchen", "Mary");
		// Clicking another character while Mary's conversation is open is expected to close it and
		// show Mary again.
		Host.Click("Matthew");
		Host.Wait(0.1f);
		Assert.Null(Host.Find("ConversationMary"));
		Assert.True(Host.Find("Mary").activeSelf);
		Talk("Kitchen", "Matthew");
		Talk("LivingRoom", "Gloria");
		Talk("LivingRoom", "Yasmin");
		Talk("MichaelsRoom", "Thomas");
		Talk("QuestioningRoom", "Jake");
		Assert.True(SaveSystem.HasVisitedRoom("QuestioningRoom"));
		Talk("HoldingCell", "Jake");
		Assert.True(GameCenter.HasUnlockedAchievement("JailBird"));
		Talk("PoliceOffice", "Pravin");
		Assert.True(GameCenter.HasUnlockedAchievement("TalkToPravin"));
		Play.Load("WaltersOffice");
		Assert.True(SaveSystem.HasVisitedRoom("WaltersOffice"));
		Assert.True(GameCenter.HasUnlockedAchievement("OfficeJob"));

		Play.Load("LivingRoom");
		Assert.NotNull(Host.Find("WelcomeMessage"));
		Play.Load("LivingRoom", () => SaveSystem.MarkRoomAsVisited("LivingRoom"));
		Assert.Null(Host.Find("WelcomeMessage"));

		// Each pair is a room and the level Escape should load. House rooms lead to the house map
		// and city places to the city map; the two police rooms lead to the police office and the
		// credits to the main menu.
		string[,] escapes = { { "Kitchen", "HouseMap" }, { "LivingRoom", "HouseMap" }, { "MichaelsRoom", "HouseMap" }, { "JakesRoom", "HouseMap" },
			{ "Patio", "HouseMap" }, { "Veranda", "HouseMap" }, { "HouseMap", "CityMap" }, { "Morgue", "CityMap" }, { "PoliceOffice", "CityMap" },
			{ "WaltersOffice", "CityMap" }, { "QuestioningRoom", "PoliceOffice" }, { "HoldingCell", "PoliceOffice" }, { "CreditsScreen", "MainMenu" } };
		for (int i = 0; i < escapes.GetLength(0); i++)
			Escape(escapes[i, 0], escapes[i, 1]);
	}

	[Fact]
	public void StrideIsBusyUnderThreeClues()
	{
		Play.Load("Morgue");
		Host.Wait(0.5f);
		Assert.NotNull(Host.Find("WelcomeMessage"));
		// With fewer than three clues, Stride gives the busy description instead of a
		// conversation. Three found clues open the conversation.
		Host.Click("Stride");
		Host.Wait(0.1f);
		Assert.Null(Host.Find("WelcomeMessage"));
		Assert.NotNull(Host.Find("DescriptionStrideBusy"));
		Assert.Null(Host.Find("ConversationStride"));

		Play.Load("Morgue", () => {
			foreach (string clue in new string[] { "Teacup", "Burned shoes", "Bill of Dagger" })
				PlayerPrefs.SetInt(clue + "_Found", 1);
		});
		Host.Wait(0.5f);
		Host.Click("Stride");
		Assert.NotNull(Host.Find("ConversationStride"));
	}

	[Fact]
	public void TheSparrowOnlyOnce()
	{
		Play.Load("Veranda");
		Host.Wait(0.5f);
		Host.Click("Sparrow");
		OTSprite sparrow = Play.Get<OTSprite>("Sparrow");
		Assert.False(sparrow.otRenderer.enabled);
		Assert.True(sparrow.particleSystem.isPlaying);
		Assert.True(Play.Get<AudioSource>("SparrowSound").isPlaying);
		Assert.True(GameCenter.HasUnlockedAchievement("ToKillAMockingbird"));
		// A second click is expected to write nothing that names the achievement.
		Assert.DoesNotContain("ToKillAMockingbird", Play.Log(() => Host.Click("Sparrow")));
	}

	[Fact]
	public void AHotspotWaitsThenReplacesTheDialogAndMarksItsClue()
	{
		Play.Load("Kitchen");
		// Too soon after loading, the click does nothing. Later it replaces the open help popup
		// with the description, marks the clue, and unlocks both the clue's achievement and the
		// one set in AchievementId.
		Host.Click("Teacup");
		Assert.False(SaveSystem.HasFoundClue("Teacup"));
		Host.Wait(0.4f);
		Host.Click("HelpButton");
		Host.Wait(0.1f);
		Play.Get<HotspotButton>("Teacup").AchievementId = "OldMaster";
		Host.Click("Teacup");
		Host.Wait(0.1f);
		Assert.Null(Host.Find("HelperPopup"));
		Assert.NotNull(Host.Find("DescriptionTeacup"));
		Assert.True(SaveSystem.HasFoundClue("Teacup"));
		Assert.True(GameCenter.HasUnlockedAchievement("Clue_Teacups"));
		Assert.True(GameCenter.HasUnlockedAchievement("OldMaster"));

		Host.Click("CloseButton");
		Assert.Null(Host.Find("DescriptionTeacup"));
	}

	[Fact]
	public void AConversationHotspotLogsItsNameOnRelease()
	{
		Play.Load("Kitchen");
		Host.Wait(0.4f);
		Host.Click("Mary");
		Host.Wait(0.1f);
		Engine.Pointer = Host.Find("Pose");
		// Hovering alone logs nothing; the name is written only when the click completes.
		Assert.DoesNotContain("Pose", Play.Log(() => Host.Wait(0.1f)));
		Assert.Contains("Pose", Play.Log(() => Host.Click("Pose")));
	}

	[Fact]
	public void ToolbarFramesAndActions()
	{
		Play.Load("Kitchen");
		OTSprite help = Play.Get<OTSprite>("HelpButton");
		Engine.Pointer = help.gameObject;
		Host.Wait(0.1f);
		Assert.Equal("HelpButtonHover", help.frameName);
		Engine.Pointer = null;
		Host.Wait(0.1f);
		Assert.Equal("HelpButton", help.frameName);
		Engine.Pointer = help.gameObject;
		// Holding the button down over Help keeps the hover frame and opens no popup. The popup
		// comes only with the full click.
		Engine.ButtonDown = true;
		Host.Wait(0.1f);
		Assert.Equal("HelpButtonHover", help.frameName);
		Assert.Null(Host.Find("HelperPopup"));
		Host.Click("HelpButton");
		Assert.NotNull(Host.Find("HelperPopup"));

		Host.Click("CityMapButton");
		Assert.Equal("CityMap", Application.loadedLevelName);
		Host.Wait(0.1f);
		Host.Click("HouseMapButton");
		Assert.Equal("HouseMap", Application.loadedLevelName);
		Host.Wait(0.1f);
		Host.Click("MainMenuButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Leaving the house map for the main menu is expected to save HouseMap as LastLevel, while
		// leaving the credits keeps none.
		Assert.Equal("HouseMap", PlayerPrefs.GetString("LastLevel"));

		Play.Load("CreditsScreen");
		Host.Click("MainMenuButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("LastLevel"));
	}
}
