/*
 * Checks how Errol's home and the map screens gate travel on saved progress: the city map button
 * and Escape, places hidden until visited, Errol's tutorial, conversation and quiz, and the buy
 * screen for a locked place. Progress is set up through the before callback of Play.Load, so it is
 * in place while the level loads.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
	[Fact]
	public void ErrolsHomeFirstVisit()
	{
		Play.Load("ErrolsHome");
		Assert.NotNull(Host.Find("WelcomeMessage"));
		Assert.True(SaveSystem.HasVisitedRoom("ErrolsHome"));
		// On a first visit the city map button stays hidden and Escape does nothing until the Map
		// hotspot is clicked.
		Assert.False(Host.Find("CityMapButton").activeSelf);
		Host.Press(KeyCode.Escape);
		Assert.Equal("ErrolsHome", Application.loadedLevelName);
		Host.Click("Map");
		Assert.True(Host.Find("CityMapButton").activeSelf);
		Host.Press(KeyCode.Escape);
		Assert.Equal("CityMap", Application.loadedLevelName);

		Play.Load("ErrolsHome", () => SaveSystem.MarkRoomAsVisited("ErrolsHome"));
		Assert.Null(Host.Find("WelcomeMessage"));
		Assert.True(Host.Find("CityMapButton").activeSelf);
	}

	[Fact]
	public void ErrolOpensTheTutorialThenTheConversationAndTheQuizWaitsForFiveClues()
	{
		Play.Load("ErrolsHome");
		// A click straight after loading is expected to open nothing. After half a second the
		// first click opens the tutorial, and after closing it the next click opens the plain
		// conversation.
		Host.Click("Errol");
		Assert.Null(Host.Find("ConversationErrol_Tutorial"));
		Host.Wait(0.5f);
		Host.Click("Errol");
		Host.Wait(0.1f);
		Assert.NotNull(Host.Find("ConversationErrol_Tutorial"));
		Assert.Null(Host.Find("QuizButton"));
		Host.Click("CloseButton");
		Host.Click("Errol");
		Assert.NotNull(Host.Find("ConversationErrol"));

		Play.Load("ErrolsHome", () => {
			foreach (string clue in new string[] { "Teacup", "Burned shoes", "Bill of Dagger", "Diary of Walter", "Diary of Michael" })
				PlayerPrefs.SetInt(clue + "_Found", 1);
		});
		// Five found clues are expected to bring out the quiz button.
		Host.Click("QuizButton");
		Assert.NotNull(Host.Find("ConversationErrol_Quiz"));
	}

	[Fact]
	public void CityMapTravelsAndReturnsToTheMainMenu()
	{
		Play.Load("CityMap");
		Assert.Null(Host.Find("WaltersOfficeButton"));
		Assert.Null(Host.Find("WaltersOfficeHotspot"));
		Host.Click("SeeJakeButton");
		Assert.Equal("QuestioningRoom", Application.loadedLevelName);

		Play.Load("CityMap", () => { SaveSystem.MarkRoomAsVisited("WaltersOffice"); SaveSystem.MarkRoomAsVisited("QuestioningRoom"); });
		Assert.NotNull(Host.Find("WaltersOfficeHotspot"));
		// Once the questioning room is visited, the same button leads to the holding cell instead.
		Host.Click("SeeJakeButton");
		Assert.Equal("HoldingCell", Application.loadedLevelName);

		Play.Load("CityMap");
		Host.Click("HouseHotspot");
		Assert.Equal("HouseMap", Application.loadedLevelName);
		Play.Load("CityMap");
		Host.Press(KeyCode.Escape);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal("CityMap", PlayerPrefs.GetString("LastLevel"));
	}

	[Fact]
	public void ALockedPlaceOpensTheBuyScreenAndStaysLocked()
	{
		Play.Load("CityMap");
		Host.Click("MorgueHotspot");
		Host.Wait(0.1f);
		Assert.Equal("CityMap", Application.loadedLevelName);
		// OK only logs the purchase request: the level stays the city map and the morgue stays
		// locked.
		Assert.Contains("Purchase: UnlockFullGame", Play.Log(() => Host.Click("OKButton")));
		Host.Click("CancelButton");
		Assert.Null(Host.Find("BuyScreen"));
		Host.Click("MorgueHotspot");
		Host.Wait(0.1f);
		Assert.NotNull(Host.Find("BuyScreen"));
		Assert.Equal("CityMap", Application.loadedLevelName);
	}
}
