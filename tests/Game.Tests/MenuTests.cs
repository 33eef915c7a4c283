/*
 * Checks the splash sequence and the main menu's buttons, reading results from the loaded level
 * name, player prefs, the save system and console output captured by Play.Log. A save is set up as
 * a visited room, since a LastLevel pref alone is expected to leave Load Game dimmed.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashFadesInLoadsTheMainMenuWaitsFadesOutAndGoes()
	{
		Host.Start();
		// At 0.5 the splash is partly faded in and still on its own level. By 1.3 the main menu is
		// loaded under an opaque white splash, which holds at 3.3 and is gone by 5.3.
		Host.Wait(0.5f);
		Color half = Play.Get<Renderer>("Splash").material.color;
		Assert.True(half.a > 0 && half.a < 1);
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		Host.Wait(0.8f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(Color.white, Play.Get<Renderer>("Splash").material.color);
		Host.Wait(2f);
		Assert.Equal(Color.white, Play.Get<Renderer>("Splash").material.color);
		Host.Wait(2f);
		Assert.Null(Host.Find("Splash"));
	}

	[Fact]
	public void NewGameWithoutASaveWipesAndStartsWhileLoadGameIsDimmedAndDead()
	{
		// Load Game at alpha 0.5 ignores clicks. New Game is expected to go straight to Errol's
		// home and delete LastLevel.
		Play.Load("MainMenu", () => PlayerPrefs.SetString("LastLevel", "Kitchen"));
		Assert.Equal(0.5f, Play.Get<OTSprite>("LoadGameButton").alpha);
		Host.Click("LoadGameButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Host.Click("NewGameButton");
		Assert.Equal("ErrolsHome", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("LastLevel"));
	}

	[Fact]
	public void NewGameWithASaveAsksFirst()
	{
		Play.Load("MainMenu", () => SaveSystem.MarkRoomAsVisited("ErrolsHome"));
		Host.Click("NewGameButton");
		Host.Wait(0.1f);
		Assert.NotNull(Host.Find("DeleteSaveWarning"));
		Host.Click("CancelButton");
		Assert.Null(Host.Find("DeleteSaveWarning"));
		Assert.True(SaveSystem.HasVisitedRoom("ErrolsHome"));

		Host.Click("NewGameButton");
		Host.Wait(0.1f);
		Host.Click("OKButton");
		Assert.Equal("ErrolsHome", Application.loadedLevelName);
		Host.Wait(0.1f);
		// The wiped save makes this Errol's home's first visit.
		Assert.NotNull(Host.Find("WelcomeMessage"));
	}

	[Fact]
	public void LoadGameGoesToTheLastLevelElseErrolsHome()
	{
		Play.Load("MainMenu", () => SaveSystem.MarkRoomAsVisited("ErrolsHome"));
		Host.Click("LoadGameButton");
		Assert.Equal("ErrolsHome", Application.loadedLevelName);
		// With no LastLevel, Load Game falls back to Errol's home.
		Play.Load("MainMenu", () => { SaveSystem.MarkRoomAsVisited("ErrolsHome"); PlayerPrefs.SetString("LastLevel", "CityMap"); });
		Host.Click("LoadGameButton");
		Assert.Equal("CityMap", Application.loadedLevelName);
	}

	[Fact]
	public void TheOtherButtonsAndEscape()
	{
		Play.Load("MainMenu");
		// Each of the three link buttons is expected to log an OpenURL line.
		Assert.Contains("OpenURL http://www.facebook.com/ExampleStudio", Play.Log(() => Host.Click("FacebookButton")));
		Assert.Contains("OpenURL http://www.twitter.com/examplestudio", Play.Log(() => Host.Click("TwitterButton")));
		Assert.Contains("OpenURL http://www.examplestudio.example", Play.Log(() => Host.Click("MoreAppsButton")));

		// Pointing at a button tints it yellow, and moving away restores white.
		Engine.Pointer = Host.Find("CreditsButton");
		Host.Wait(0.1f);
		Assert.Equal(Color.yellow, Play.Get<OTSprite>("CreditsButton").tintColor);
		Engine.Pointer = null;
		Host.Wait(0.1f);
		Assert.Equal(Color.white, Play.Get<OTSprite>("CreditsButton").tintColor);

		Host.Click("ExitButton");
		Assert.True(Engine.QuitRequested);
		Play.Load("MainMenu");
		Host.Press(KeyCode.Escape);
		Assert.True(Engine.QuitRequested);
		Host.Click("CreditsButton");
		Assert.Equal("CreditsScreen", Application.loadedLevelName);
	}

	[Fact]
	public void GameCenterButtonSignsInThenShowsAchievements()
	{
		Play.Load("MainMenu");
		// While signed out, the first click signs in and only the second logs the achievements UI
		// call.
		GameCenter.SignOut();
		Host.Click("GameCenterButton");
		Assert.True(GameCenter.IsSignedIn());
		Assert.Contains("ShowAchievementsUI", Play.Log(() => Host.Click("GameCenterButton")));
	}
}
