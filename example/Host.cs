// The host's part that the Unity player and the game's scenes and prefabs play: the build's levels in
// order, and a builder for each level and prefab with the components and public fields that the scene
// or prefab holds. Scenes are not rebuilt: there is no art, only the objects the scripts use.
using System;
using System.IO;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Build order of the levels. Setup copies this array into Engine.Levels, so
	/// Application.LoadLevel(int) indexes into it. Start's LoadLevel(0) therefore loads
	/// SplashScreen.
	/// </summary>
	public static readonly string[] Levels = { "SplashScreen", "MainMenu", "ErrolsHome", "CityMap", "HouseMap", "Kitchen",
		"LivingRoom", "MichaelsRoom", "JakesRoom", "Patio", "Veranda", "WaltersOffice", "Morgue", "PoliceOffice",
		"QuestioningRoom", "HoldingCell", "CreditsScreen" };

	/// <summary>
	/// The order here sets the order of PeopleHotspots in Normal. Each name becomes an object
	/// called "Person" plus the name, such as "PersonGloria", which Program clicks.
	/// </summary>
	public static readonly string[] People = { "Gloria", "Jake", "Mary", "Matthew", "Thomas", "Yasmin" };

	/// <summary>
	/// Each name here gets a "Conversation" + name prefab built by Normal. Errol is not in this
	/// list; his normal conversation is registered on its own after the loop.
	/// </summary>
	static readonly string[] Characters = { "Mary", "Matthew", "Gloria", "Yasmin", "Thomas", "Stride", "Pravin", "Jake" };

	/// <summary>
	/// Each clue yields a popup named "Description" plus the clue with its spaces removed. Hotspots
	/// derives the same name from the same id, so "Bill of Medicine" in LivingRoom opens
	/// "DescriptionBillofMedicine".
	/// </summary>
	static readonly string[] Clues = { "Teacup", "Bill of Medicine", "Diary of Michael", "PaintingMichaelsRoom1", "PaintingMichaelsRoom2",
		"Burned shoes", "PaintingJakesRoom1", "PaintingJakesRoom2", "PaintingJakesRoom3", "Phial of Medicine", "Diary of Walter",
		"Bill of Dagger", "PaintingWaltersOffice1" };

	/// <summary>
	/// Seconds that each simulated frame advances. Wait(1.5f) runs about fifteen frames; float sums
	/// of 0.1 can add or drop one.
	/// </summary>
	public const float FrameTime = 0.1f;

	/// <summary>
	/// Registers builders and prefab factories only; no level object is created until a frame loads
	/// a level.
	/// </summary>
	public static void Setup()
	{
		// Reset must come before the assignment below, because Reset empties Engine.Levels,
		// Engine.Builders and the player prefs.
		Engine.Reset();
		Engine.Levels = Levels;
		OT.Prefabs.Clear();

		Level("SplashScreen", false, () => Obj("Splash").AddComponent<WISplashScreen>().gameObject.AddComponent<Renderer>());
		Level("MainMenu", false, () => {
			SceneController_MainMenu c = Obj("SceneController").AddComponent<SceneController_MainMenu>();
			c.NewGameButton = Sprite("NewGameButton");
			c.LoadGameButton = Sprite("LoadGameButton");
			c.MoreAppsButton = Sprite("MoreAppsButton");
			c.CreditsButton = Sprite("CreditsButton");
			c.FacebookButton = Sprite("FacebookButton");
			c.TwitterButton = Sprite("TwitterButton");
			c.ExitButton = Sprite("ExitButton");
			c.GameCenterButton = Sprite("GameCenterButton");
			MainMenuCharAnim anim = Obj("CharAnim").AddComponent<MainMenuCharAnim>();
			anim.AnimChar = Sprite("Character");
			anim.Curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(4, 1), new Keyframe(8, 0));
			anim.RightBoundary = 400;
			LightOverlayAnimation light = Obj("LightOverlay").AddComponent<LightOverlayAnimation>();
			light.Sprite = Sprite("Light");
			light.Curve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(2, 0.5f));
			OTSounds sounds = Obj("Sounds").AddComponent<OTSounds>();
			sounds.soundClips = new OTSoundClip[] { Clip("Music", 1f), Clip("Click", 0.2f), Clip("music", 5f) };
		});
		Level("ErrolsHome", true, () => {
			SceneController_ErrolsHome c = Obj("SceneController").AddComponent<SceneController_ErrolsHome>();
			c.Errol = Sprite("Errol");
			// Level's builder makes the toolbar before calling this lambda, so the newest
			// "CityMapButton" that Find returns is the toolbar's button.
			c.CityMapButton = Find("CityMapButton").GetComponent<OTObject>();
			c.MapHotspot = Sprite("Map");
			Sprite("QuizButton").gameObject.AddComponent<ErrolQuizButton>();
			ArrowTweenScript arrow = Sprite("MapArrow").gameObject.AddComponent<ArrowTweenScript>();
			arrow.HeightCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		});
		Level("CityMap", true, () => {
			SceneController_CityMap c = Obj("SceneController").AddComponent<SceneController_CityMap>();
			c.WaltersOfficeButton = MapHotspot("WaltersOfficeButton", "WaltersOffice");
			c.WaltersOfficeHotspot = MapHotspot("WaltersOfficeHotspot", "WaltersOffice");
			MapHotspot("ErrolsHomeHotspot", "ErrolsHome");
			MapHotspot("HouseHotspot", "HouseMap");
			MapHotspot("PoliceOfficeHotspot", "PoliceOffice");
			// MapHotspot returns the sprite, so the button component is fetched back to set its
			// lock.
			MapHotspot("MorgueHotspot", "Morgue").gameObject.GetComponent<MapHotspotButton>().IAPLock = true;
			Sprite("SeeJakeButton").gameObject.AddComponent<GoToSeeJakeButton>();
		});
		Level("HouseMap", true, () => {
			Obj("SceneController").AddComponent<SceneController_HouseMap>();
			// Each room name doubles as its level name, for example "KitchenHotspot" leads to
			// "Kitchen". A name missing from the registered builders would throw when the frame
			// tries to load it.
			foreach (string room in new string[] { "Kitchen", "LivingRoom", "MichaelsRoom", "JakesRoom", "Patio", "Veranda", "WaltersOffice" })
				MapHotspot(room + "Hotspot", room);
		});
		Level("Kitchen", true, () => {
			SceneController_Kitchen c = Obj("SceneController").AddComponent<SceneController_Kitchen>();
			c.Mary = Sprite("Mary");
			c.Matthew = Sprite("Matthew");
			Hotspots("Teacup");
		});
		Level("LivingRoom", true, () => {
			SceneController_LivingRoom c = Obj("SceneController").AddComponent<SceneController_LivingRoom>();
			c.Gloria = Sprite("Gloria");
			c.Yasmin = Sprite("Yasmin");
			Hotspots("Bill of Medicine");
		});
		Level("MichaelsRoom", true, () => {
			Obj("SceneController").AddComponent<SceneController_MichaelsRoom>().Thomas = Sprite("Thomas");
			Hotspots("Diary of Michael", "PaintingMichaelsRoom1", "PaintingMichaelsRoom2");
		});
		Level("JakesRoom", true, () => {
			Obj("SceneController").AddComponent<SceneController_JakesRoom>();
			Hotspots("Burned shoes", "PaintingJakesRoom1", "PaintingJakesRoom2", "PaintingJakesRoom3");
		});
		Level("Patio", true, () => {
			Obj("SceneController").AddComponent<SceneController_Patio>();
			Hotspots("Phial of Medicine");
		});
		Level("Veranda", true, () => {
			SceneController_Veranda c = Obj("SceneController").AddComponent<SceneController_Veranda>();
			c.Sparrow = Sprite("Sparrow");
			c.Sparrow.gameObject.AddComponent<ParticleSystem>();
			c.SparrowSound = Obj("SparrowSound").AddComponent<AudioSource>();
			c.SparrowSound.clip = new AudioClip("Sparrow", 1f);
		});
		Level("WaltersOffice", true, () => {
			Obj("SceneController").AddComponent<SceneController_WaltersOffice>();
			Hotspots("Diary of Walter", "Bill of Dagger", "PaintingWaltersOffice1");
		});
		Level("Morgue", true, () => Obj("SceneController").AddComponent<SceneController_Morgue>().Stride = Sprite("Stride"));
		Level("PoliceOffice", true, () => Obj("SceneController").AddComponent<SceneController_PoliceOffice>().Pravin = Sprite("Pravin"));
		Level("QuestioningRoom", true, () => Obj("SceneController").AddComponent<SceneController_QuestioningRoom>().Jake = Sprite("Jake"));
		Level("HoldingCell", true, () => Obj("SceneController").AddComponent<SceneController_HoldingCell>().Jake = Sprite("Jake"));
		Level("CreditsScreen", false, () => {
			Obj("SceneController").AddComponent<SceneController_Credits>();
			// Credits has no toolbar, so its single main menu button is added here.
			Button<ToolbarButton_MainMenu>("MainMenuButton");
		});

		foreach (string name in new string[] { "WelcomeMessage", "DescriptionStrideBusy", "HelperPopup" })
			Popup(name);
		foreach (string clue in Clues)
			Popup("Description" + clue.Replace(" ", ""));
		// Both keys share one Question builder. OT.CreateObject renames the root to the key it was
		// created under.
		OT.Prefabs["DeleteSaveWarning"] = Question;
		OT.Prefabs["BuyScreen"] = Question;

		OT.Prefabs["ConversationErrol_Tutorial"] = () => Conversation<ConversationController_Tutorial>("Errol", "ConversationErrol_Tutorial", c =>
			c.TutorialResponses = Load("ConversationErrol_Tutorial_Subjects"));
		OT.Prefabs["ConversationErrol_Quiz"] = () => Conversation<ConversationController_Quiz>("Errol", "ConversationErrol_Quiz", c => {
			c.QuizQuestions = Load("ConversationErrol_Quiz_Questions");
			c.QuizGameOvers = Load("ConversationErrol_Quiz_GameOvers");
			// Eight answer slots: AnswerText0 to AnswerText7 and AnswerHotspot0 to AnswerHotspot7,
			// all children of the conversation root.
			for (int i = 0; i < 8; i++)
			{
				c.AnswerText[i] = Text("AnswerText" + i, c.gameObject);
				c.AnswerHotspots[i] = Sprite("AnswerHotspot" + i, c.gameObject);
			}
			c.GameOverCollision = Sprite("GameOverCollision", c.gameObject);
			c.CongratulationsText = Text("CongratulationsText", c.gameObject);
			c.NextQuestionSprite = Sprite("NextQuestionSprite", c.gameObject);
		});
		foreach (string character in Characters)
		{
			// Each closure captures this iteration's name, so "ConversationMary" builds Mary's
			// conversation.
			string name = character;
			OT.Prefabs["Conversation" + name] = () => Normal(name);
		}
		OT.Prefabs["ConversationErrol"] = () => Normal("Errol");
	}

	// Each level holds an OT manager and a GameCenter; the rooms and maps have the toolbar too.
	static void Level(string name, bool toolbar, Action build)
	{
		// The stored builder runs when Engine.Frame loads this level, after the previous level's
		// root objects are destroyed. OT and GameCenter come first, then the toolbar, then the
		// level's own objects, so a level lambda can Find toolbar buttons.
		Engine.Builders[name] = () => {
			Obj("OT").AddComponent<OT>();
			Obj("GameCenter").AddComponent<GameCenter>();
			if (toolbar)
			{
				Button<ToolbarButton_CityMap>("CityMapButton");
				Button<ToolbarButton_HouseMap>("HouseMapButton");
				Button<ToolbarButton_Help>("HelpButton");
				Button<ToolbarButton_MainMenu>("MainMenuButton");
			}
			build();
		};
	}

	/// <summary>
	/// File names derive from the character. For Mary, it loads ConversationMary_Topics, _Alibis
	/// and _Motives.
	/// </summary>
	static GameObject Normal(string character)
	{
		string file = "Conversation" + character;
		return Conversation<ConversationController_Normal>(character, file, c => {
			// Conversation has already set MenuOptionsFile to the character's own "_Menu" file.
			// Because fill runs last, this shared Conversation_Menu replaces it.
			c.MenuOptionsFile = Load("Conversation_Menu");
			c.ResponseFile = Load(file + "_Topics");
			c.AlibiFile = Load(file + "_Alibis");
			c.MotiveFile = Load(file + "_Motives");
			c.ChoiceBoxParent = Obj("ChoiceBox", c.gameObject);
			c.ChoiceHotspots = new OTObject[8];
			c.ChoiceTextSprites = new OTTextSprite[8];
			for (int i = 0; i < 8; i++)
			{
				c.ChoiceHotspots[i] = Sprite("ChoiceHotspot" + i, c.ChoiceBoxParent);
				c.ChoiceTextSprites[i] = Text("ChoiceText" + i, c.ChoiceBoxParent);
			}
			c.ChoicePageNumber = Text("ChoicePageNumber", c.ChoiceBoxParent);
			c.NextSubjectPageBtn = Sprite("NextSubjectPageBtn", c.ChoiceBoxParent);
			c.PrevSubjectPageBtn = Sprite("PrevSubjectPageBtn", c.ChoiceBoxParent);
			c.RightFrameFingerprint = Sprite("RightFrameFingerprint", c.gameObject);
			c.PeopleBoxParent = Obj("PeopleBox", c.gameObject);
			// Hotspots follow People's order, each a child of PeopleBox named "Person" + name.
			c.PeopleHotspots = Array.ConvertAll(People, p => (OTObject)Sprite("Person" + p, c.PeopleBoxParent));
		});
	}

	// A conversation prefab: a root tagged DialogWindow with the controller, an AudioSource and the
	// frames' sprites; its CharacterSprite is the room's character of the same name.
	static GameObject Conversation<T>(string character, string file, Action<T> fill) where T : ConversationController_Base, new()
	{
		// The root is named "Conversation" here; OT.CreateObject renames it to the prefab key.
		GameObject root = Obj("Conversation");
		root.tag = "DialogWindow";
		root.AddComponent<AudioSource>();
		T c = root.AddComponent<T>();
		// This is the newest object of the character's name in the loaded room, active or not. It
		// is null when the room has none.
		c.CharacterSprite = Find(character);
		c.SoundFolder = character;
		c.MenuOptionsFile = Load(file + "_Menu");
		c.IntroFile = Load(file + "_Intro");
		// Load returns null for a missing file, so a character without an "_Intro2" file reuses
		// the first intro.
		c.IntroFile2 = Load(file + "_Intro2") ?? c.IntroFile;
		c.TopFrameText = Text("TopFrameText", root);
		c.TopFramePageNumber = Text("TopFramePageNumber", root);
		c.BottomFrameTextLine1 = Text("BottomFrameTextLine1", root);
		c.BottomFrameTextLine2 = Text("BottomFrameTextLine2", root);
		c.BottomFrameTextLine3 = Text("BottomFrameTextLine3", root);
		c.BottomFrameHotspot1 = Sprite("BottomFrameHotspot1", root);
		c.BottomFrameHotspot2 = Sprite("BottomFrameHotspot2", root);
		c.BottomFrameHotspot3 = Sprite("BottomFrameHotspot3", root);
		c.BottomFramePointer = Sprite("BottomFramePointer", root);
		c.BottomFrameFingerprint = Sprite("BottomFrameFingerprint", root);
		c.NextResponsePageBtn = Sprite("NextResponsePageBtn", root);
		c.PrevResponsePageBtn = Sprite("PrevResponsePageBtn", root);
		c.CloseButton = Sprite("CloseButton", root);
		c.PoseObj = Sprite("Pose", root);
		c.PoseObj.gameObject.AddComponent<ConversationHotspot>();
		// Runs after every shared field is set, so the controller-specific fill can read or
		// overwrite them.
		fill(c);
		return root;
	}

	// A popup: a root tagged DialogWindow with a close button.
	static void Popup(string name)
	{
		// Every creation builds fresh objects. The popup's CloseButton is a child, so destroying
		// the root also destroys it.
		OT.Prefabs[name] = () => {
			GameObject root = Obj(name);
			root.tag = "DialogWindow";
			root.AddComponent<DialogWindow>().CloseButton = Sprite("CloseButton", root);
			return root;
		};
	}

	/// <summary>
	/// Not tagged DialogWindow, so Program's Show does not list it. Its OK and Cancel sprites carry
	/// no button component.
	/// </summary>
	static GameObject Question()
	{
		GameObject root = Obj("Question");
		Sprite("OKButton", root);
		Sprite("CancelButton", root);
		return root;
	}

	static void Hotspots(params string[] clues)
	{
		foreach (string clue in clues)
		{
			// The sprite is named by the clue id itself, spaces included.
			HotspotButton h = Sprite(clue).gameObject.AddComponent<HotspotButton>();
			h.PopupPrefabName = "Description" + clue.Replace(" ", "");
			h.ClueId = clue;
		}
	}

	static OTSprite MapHotspot(string name, string level)
	{
		OTSprite s = Sprite(name);
		s.gameObject.AddComponent<MapHotspotButton>().LevelName = level;
		return s;
	}

	/// <summary>
	/// Frame names come from the object name, for example "HelpButton" and "HelpButtonHover".
	/// </summary>
	static void Button<T>(string name) where T : ButtonScript, new()
	{
		T button = Sprite(name).gameObject.AddComponent<T>();
		button.DefaultFrame = name;
		button.HoverFrame = name + "Hover";
	}

	static OTSoundClip Clip(string name, float length)
	{
		OTSoundClip clip = new OTSoundClip();
		clip.name = name;
		clip.clip = new AudioClip(name, length);
		return clip;
	}

	public static TextAsset Load(string file)
	{
		// For "Conversation_Menu", the path is <program folder>/Text/Conversation_Menu.txt. A
		// missing file yields null rather than an exception.
		string path = Path.Combine(AppContext.BaseDirectory, "Text", file + ".txt");
		return File.Exists(path) ? new TextAsset(File.ReadAllText(path)) : null;
	}

	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject obj = new GameObject(name);
		// A parented object is active in the hierarchy only while its parent is. It is destroyed
		// with its parent, and is spared from the level-load sweep, which destroys root objects
		// only.
		if (parent != null)
			obj.transform.parent = parent.transform;
		return obj;
	}

	static OTSprite Sprite(string name, GameObject parent = null)
	{
		return Obj(name, parent).AddComponent<OTSprite>();
	}

	static OTTextSprite Text(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<OTTextSprite>();
	}

	// What a player does: start the build, let time pass, point and click, press a key.

	public static void Start()
	{
		// LoadLevel only queues the level. Frame(0) then builds SplashScreen at its end without
		// advancing time. The new objects' Awake and Start wait for the next frame.
		Setup();
		Application.LoadLevel(0);
		Engine.Frame(0);
	}

	public static void Wait(float seconds)
	{
		// Example: Wait(0.2f) runs frames at t = 0 and t = 0.1, giving two frames.
		for (float t = 0; t < seconds; t += FrameTime)
			Engine.Frame(FrameTime);
	}

	public static void Click(string name)
	{
		// The pointer stays on this object after the frame, so it stays hovered through later
		// Waits until the next Click. The release flag lasts one frame only, and no press is
		// signalled before it.
		Engine.Pointer = Find(name);
		Engine.ButtonUp = true;
		Engine.Frame(FrameTime);
	}

	public static void Press(KeyCode key)
	{
		// The key is seen for this one frame and cleared at its end.
		Engine.Key = key;
		Engine.Frame(FrameTime);
	}

	// The newest object of that name, shown or hidden.
	public static GameObject Find(string name)
	{
		// FindLast picks the most recently created object, so a newly opened dialog's CloseButton
		// wins over older ones. Inactive objects count too, unlike GameObject.Find.
		return Engine.Objects.FindLast(o => o.name == name);
	}
}
