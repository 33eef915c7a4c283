/*
 * Drives Errol's conversation prefabs through clicks and checks the text sprites, buttons and save
 * state they leave. Open sets up each case: it loads Errol's home with the room already marked
 * visited and the given clues stored as "<clue>_Found" prefs, spawns the prefab and waits briefly.
 * Text reads a named text sprite and Shown reads whether an object is active. Quiz and Answer play
 * the seventeen-question quiz by reading each answer hotspot's data flag, which is true on the
 * right answer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ConversationTests
{
	static string[] AllClues = { "Bill of Dagger", "Bill of Medicine", "Burned shoes", "Diary of Michael", "Diary of Walter", "Phial of Medicine", "Teacup" };

	static string Text(string name)
	{
		return Play.Get<OTTextSprite>(name).text;
	}

	static bool Shown(string name)
	{
		return Host.Find(name).activeInHierarchy;
	}

	static void Open(string prefab, params string[] clues)
	{
		Play.Load("ErrolsHome", () => {
			SaveSystem.MarkRoomAsVisited("ErrolsHome");
			foreach (string clue in clues)
				PlayerPrefs.SetInt(clue + "_Found", 1);
		});
		OT.CreateObject(prefab);
		Host.Wait(0.1f);
	}

	[Fact]
	public void NormalConversationWithErrol()
	{
		// Errol is marked talked to only after the level loads, and clicking him is then expected
		// to remove the welcome message and open with the IntroFile2 line.
		Open("WelcomeMessage");
		SaveSystem.MarkPersonAsTalkedTo("Errol");
		Host.Wait(0.4f);
		Host.Click("Errol");
		Host.Wait(0.1f);
		Assert.Null(Host.Find("WelcomeMessage"));
		Assert.False(Shown("Errol"));
		Assert.Equal("Back again? Let us go over the case.", Text("TopFrameText"));
		Assert.Equal(new[] { "Topics", "Alibis", "Motives" }, new[] { Text("BottomFrameTextLine1"), Text("BottomFrameTextLine2"), Text("BottomFrameTextLine3") });

		Host.Click("BottomFrameHotspot1");
		Assert.Equal("The murder", Text("ChoiceText0"));
		Host.Click("ChoiceHotspot0");
		Assert.Equal("Michael was found dead in his room on Sunday morning.", Text("TopFrameText"));
		Host.Click("BottomFrameHotspot2");
		Assert.False(Shown("ChoiceBox"));
		Host.Click("PersonGloria");
		Assert.Equal("She says she was reading in the living room.", Text("TopFrameText"));
		Host.Click("BottomFrameHotspot3");
		Host.Click("PersonThomas");
		Assert.Equal("With Michael gone he gets a bigger share of the will.", Text("TopFrameText"));

		// Clearing Engine.Pointer leaves nothing hovered, which should show the right frame's
		// fingerprint and disable the bottom frame's renderer.
		Engine.Pointer = null;
		Host.Wait(0.1f);
		Assert.True(Shown("RightFrameFingerprint"));
		Assert.False(Play.Get<Renderer>("BottomFrameFingerprint").enabled);
		Host.Click("CloseButton");
		Assert.Null(Host.Find("ConversationErrol"));
		Assert.True(Shown("Errol"));
	}

	[Fact]
	public void ResponsePagesAreNumberedAndTurned()
	{
		Open("ConversationErrol");
		// Before a subject is chosen there is no page number and no next button. The murder topic
		// has two pages, and the Pose frame is expected to follow each page's pose.
		Assert.Equal(string.Empty, Text("TopFramePageNumber"));
		Assert.False(Shown("NextResponsePageBtn"));
		Host.Click("BottomFrameHotspot1");
		Host.Click("ChoiceHotspot0");
		Assert.Equal("Page 1 of 2", Text("TopFramePageNumber"));
		Assert.Equal(0, Play.Get<OTSprite>("Pose").frameIndex);
		Assert.False(Shown("PrevResponsePageBtn"));
		Host.Click("NextResponsePageBtn");
		Assert.Equal("Page 2 of 2", Text("TopFramePageNumber"));
		Assert.Equal(1, Play.Get<OTSprite>("Pose").frameIndex);
		Assert.False(Shown("NextResponsePageBtn"));
		Host.Click("PrevResponsePageBtn");
		Assert.Equal("Michael was found dead in his room on Sunday morning.", Text("TopFrameText"));
	}

	[Fact]
	public void TopicsComeInPagesOfEightWithClueTopicsHiddenUntilFound()
	{
		// With only Teacup found, the four fixed topics fill slots 0 to 3 and Teacup takes slot 4.
		// Slot 5 is empty, and clicking it is expected to change nothing.
		Open("ConversationErrol", "Teacup");
		Host.Click("BottomFrameHotspot1");
		Assert.Equal("Teacup", Text("ChoiceText4"));
		Assert.Equal(string.Empty, Text("ChoiceText5"));
		Assert.Equal("1 of 1", Text("ChoicePageNumber"));
		Assert.False(Shown("NextSubjectPageBtn"));
		Host.Click("ChoiceHotspot5");
		Assert.Equal("Good to see you. What would you like to discuss?", Text("TopFrameText"));

		// All seven clues make 4 + 7 = 11 topics, so pages of eight give 2 pages: eight topics on
		// the first and the last three clues on the second. Clue topics are tinted (0.45, 0, 0)
		// and fixed topics black.
		Open("ConversationErrol", AllClues);
		Host.Click("BottomFrameHotspot1");
		Assert.Equal("1 of 2", Text("ChoicePageNumber"));
		Assert.Equal(Color.black, Play.Get<OTTextSprite>("ChoiceText0").tintColor);
		Assert.Equal(new Color(0.45f, 0f, 0f), Play.Get<OTTextSprite>("ChoiceText4").tintColor);
		Assert.False(Shown("PrevSubjectPageBtn"));
		Host.Click("NextSubjectPageBtn");
		Assert.Equal("2 of 2", Text("ChoicePageNumber"));
		Assert.Equal(new[] { "Diary of Walter", "Phial of Medicine", "Teacup", "" }, Enumerable.Range(0, 4).Select(i => Text("ChoiceText" + i)));
		Assert.False(Shown("NextSubjectPageBtn"));
		Host.Click("PrevSubjectPageBtn");
		Assert.Equal("The murder", Text("ChoiceText0"));
	}

	[Fact]
	public void TheIntroComesFromIntroFileTheFirstTimeAndIntroFile2After()
	{
		// Opening the conversation marks Errol as talked to, so the second opening, with no
		// reload, gets the IntroFile2 line.
		Open("ConversationErrol");
		Assert.Equal("Good to see you. What would you like to discuss?", Text("TopFrameText"));
		Assert.True(SaveSystem.HasTalkedTo("Errol"));
		Host.Click("CloseButton");
		OT.CreateObject("ConversationErrol");
		Host.Wait(0.1f);
		Assert.Equal("Back again? Let us go over the case.", Text("TopFrameText"));
	}

	[Fact]
	public void TheTutorialsMenuShowsItsThreeSubjects()
	{
		Open("ConversationErrol_Tutorial");
		Assert.Equal("Ah, my new assistant! Welcome to my home.", Text("TopFrameText"));
		Host.Click("BottomFrameHotspot1");
		Assert.Equal("Click on a person to talk to them.", Text("TopFrameText"));
		Host.Click("BottomFrameHotspot2");
		Assert.Equal("Click on anything that looks odd in a room.\nA clue you find becomes a new topic.", Text("TopFrameText"));
		Host.Click("BottomFrameHotspot3");
		Assert.Equal("Use the city map to go from place to place.\nPress Escape to go back.", Text("TopFrameText"));
	}

	static void Answer(bool right)
	{
		// Only active hotspots are considered, and the first whose boolean data matches the wanted
		// answer is clicked.
		OTObject hotspot = Enumerable.Range(0, 8).Select(i => Play.Get<OTObject>("AnswerHotspot" + i))
			.First(h => h.gameObject.activeInHierarchy && (bool)h.data == right);
		Host.Click(hotspot.name);
	}

	// Answers the quiz: the first correct answers right, the rest wrong.
	static void Quiz(int correct)
	{
		Open("ConversationErrol_Quiz");
		Host.Click("BottomFrameHotspot2");
		// Each question is expected to show exactly three of the eight answer hotspots, and
		// NextQuestionSprite moves on after each answer.
		for (int i = 0; i < 17; i++)
		{
			Assert.Equal(3, Enumerable.Range(0, 8).Count(n => Shown("AnswerHotspot" + n)));
			Answer(i < correct);
			Host.Click("NextQuestionSprite");
		}
	}

	[Fact]
	public void AFullQuizScoresAHundredAndItsEndingWipesTheSaveForTheCredits()
	{
		// A clean run of 17 scores 100 and unlocks both achievements. The game-over hotspot then
		// loads the credits with the save wiped.
		Quiz(17);
		Assert.Equal("A master detective\nYou scored 100 out of a possible 100", Text("CongratulationsText"));
		Assert.Equal("Perfect! Every answer right.\nThomas will stand trial.", Text("TopFrameText"));
		Assert.True(GameCenter.HasUnlockedAchievement("FindingYourStride"));
		Assert.True(GameCenter.HasUnlockedAchievement("DeadOverall"));
		Host.Click("GameOverCollision");
		Assert.Equal("CreditsScreen", Application.loadedLevelName);
		Assert.False(SaveSystem.HasVisitedRoom("ErrolsHome"));
	}

	[Fact]
	public void AWrongAnswerInTheFirstNineEndsTheTry()
	{
		Open("ConversationErrol_Quiz");
		Host.Click("BottomFrameHotspot2");
		// Answers by clicking the right answer's text rather than its hotspot, expecting the same
		// effect, then gets the second question wrong.
		Host.Click("AnswerText" + Enumerable.Range(0, 8).First(n => (bool)Play.Get<OTObject>("AnswerHotspot" + n).data));
		Assert.True(Shown("NextQuestionSprite"));
		Host.Click("NextQuestionSprite");
		Answer(false);
		Assert.StartsWith("No, that is incorrect.", Text("TopFrameText"));
		Assert.False(Shown("NextQuestionSprite"));
		Assert.False(Shown("GameOverCollision"));
		Assert.Equal(0, Enumerable.Range(0, 8).Count(n => Shown("AnswerHotspot" + n)));
	}

	[Fact]
	public void TheScoreDecidesTheEndingAndItsAchievements()
	{
		// The expected scores fit 20 for the nine answers that must be right, plus 10 for each
		// right answer among the later eight: 12 right gives 20 + 3 * 10 = 50. Each Quiz call
		// reloads through Play.Load, and the false checks expect achievements from the earlier run
		// not to carry over.
		Quiz(9);
		Assert.Equal("A dodgy detective\nYou scored 20 out of a possible 100", Text("CongratulationsText"));
		Assert.True(GameCenter.HasUnlockedAchievement("DodgyDetective"));
		Assert.False(GameCenter.HasUnlockedAchievement("DeadOverall"));

		Quiz(12);
		Assert.Equal("A fair detective\nYou scored 50 out of a possible 100", Text("CongratulationsText"));
		Assert.False(GameCenter.HasUnlockedAchievement("DodgyDetective"));
		Assert.False(GameCenter.HasUnlockedAchievement("DeadOverall"));

		Quiz(16);
		Assert.Equal("A fine detective\nYou scored 90 out of a possible 100", Text("CongratulationsText"));
		Assert.Equal("Very good work.\nMichael can rest easy.", Text("TopFrameText"));
		Assert.True(GameCenter.HasUnlockedAchievement("DeadOverall"));
		Assert.False(GameCenter.HasUnlockedAchievement("FindingYourStride"));
	}
}
