/*
 * Main menu. MouseEnterHandler and MouseExitHandler tint hovered buttons, and the input handlers
 * also set the highlight, which Update clears once OT.Over reports false. New Game wipes the save
 * and loads ErrolsHome, but after that room has been visited it first opens a DeleteSaveWarning
 * whose OK button runs the same wiping path. Load Game loads the saved LastLevel and is dimmed and
 * left unwired on a fresh save. Exit, Unlock and GameCenter are null-checked, so a scene may omit
 * them.
 */
using UnityEngine;

public class SceneController_MainMenu : MonoBehaviour {
	
	
	public OTSprite NewGameButton;
	public OTSprite LoadGameButton;
	public OTSprite MoreAppsButton;
	public OTSprite CreditsButton;
	public OTSprite FacebookButton;
	public OTSprite TwitterButton;
	public OTSprite ExitButton;
	public OTSprite UnlockButton;
	public OTSprite GameCenterButton;
	
	public OTObject NewGameHotspot;
	public OTObject LoadGameHotspot;
	public OTObject MoreAppsHotspot;
	public OTObject CreditsHotspot;
	public OTObject UnlockHotspot;

	protected GameObject WarningInstance;
	
	public Color DefaultColor = Color.white;
	public Color HighlightColour = Color.yellow;
	
	protected void MouseEnterHandler(OTObject obj){
		OTSprite s = obj as OTSprite;
		// Using `as` gives null for a non-sprite, and Unity's bool conversion is also false for a
		// destroyed object, so only live sprites are tinted.
		if (s){
			s.tintColor = HighlightColour;
		}
	}
	
	protected void MouseExitHandler(OTObject obj){
		OTSprite s = obj as OTSprite;
		if (s){
			s.tintColor = DefaultColor;
		}
	}
	
	protected void NewGameInput(OTObject obj)
	{
		// The highlight is set on every input event, and the release branch sets it back to
		// DefaultColor.
		NewGameButton.tintColor = HighlightColour;
		if (Input.GetMouseButtonUp(0)) {
			NewGameButton.tintColor = DefaultColor;
			// The save is deleted before loading, so ErrolsHome finds no visited flag and shows
			// its welcome sequence again.
			SaveSystem.DeleteSavedData();
			Application.LoadLevel("ErrolsHome");
		}
	}
	
	protected void CancelButton(OTObject obj)
	{
		if (Input.GetMouseButtonUp(0))
		{
			OT.DestroyObject(WarningInstance);
		}
	}
	
	protected void NewGameInput_Warning(OTObject obj)
	{
		NewGameButton.tintColor = HighlightColour;
		if (Input.GetMouseButtonUp(0)) {
			NewGameButton.tintColor = DefaultColor;
			WarningInstance = OT.CreateObject("DeleteSaveWarning");
			OTObject okButton = WarningInstance.transform.FindChild("OKButton").GetComponent<OTObject>();
			OTObject cancelButton = WarningInstance.transform.FindChild("CancelButton").GetComponent<OTObject>();
			
			// The OK button is routed through NewGameInput, so its tint changes apply to
			// NewGameButton rather than to the OK button.
			okButton.onInput = NewGameInput;
			cancelButton.onInput = CancelButton;
		}
	}
	
	protected void LoadGameInput(OTObject obj)
	{
		LoadGameButton.tintColor = HighlightColour;
		if (Input.GetMouseButtonUp(0)) {
			LoadGameButton.tintColor = DefaultColor;
			// CityMap's Escape handler writes LastLevel; when the key is absent, including right
			// after DeleteSavedData, ErrolsHome loads.
			string lastLevel = PlayerPrefs.GetString("LastLevel", "ErrolsHome");
			Application.LoadLevel(lastLevel);
		}
	}
	
	protected void MoreAppsInput(OTObject obj)
	{
		MoreAppsButton.tintColor = HighlightColour;
		if (Input.GetMouseButtonUp(0)) {
			MoreAppsButton.tintColor = DefaultColor;
			Application.OpenURL("http://www.examplestudio.example");
		}
	}
	
	protected void CreditsInput(OTObject obj)
	{
		CreditsButton.tintColor = HighlightColour;
		if (Input.GetMouseButtonUp(0)) {
			CreditsButton.tintColor = DefaultColor;
			Application.LoadLevel("CreditsScreen");
		}
	}
	
	protected void ExitInput(OTObject obj)
	{
		ExitButton.tintColor = HighlightColour;
		if (Input.GetMouseButtonUp(0)) {
			ExitButton.tintColor = DefaultColor;
			Application.Quit();
		}
	}
	
	protected void GameCenterInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp(0)) {
			// The first release starts sign-in, and once IsSignedIn reports true, later releases
			// open the achievements UI.
			if (!GameCenter.IsSignedIn()){
				GameCenter.SignIn();
			} else {
				GameCenter.ShowAchievementsUI();
			}
		}
	}
	
	protected void FacebookInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp(0)) {
			Application.OpenURL("http://www.facebook.com/ExampleStudio");
		}
	}
	
	protected void TwitterInput(OTObject obj)
	{
		if (Input.GetMouseButtonUp(0)) {
			Application.OpenURL("http://www.twitter.com/examplestudio");
		}
	}
	
	// Use this for initialization
	void Start () {
		// ErrolsHome marks itself visited in its Start, so any game that has been started takes
		// the warning branch.
		if (SaveSystem.HasVisitedRoom("ErrolsHome")){
			NewGameButton.onInput = NewGameInput_Warning;
			LoadGameButton.onInput = LoadGameInput;
			LoadGameButton.onMouseEnterOT = MouseEnterHandler;
			LoadGameButton.onMouseExitOT = MouseExitHandler;
		} else {
			NewGameButton.onInput = NewGameInput;
			// In this branch, Load Game gets no input or hover handlers; it is only drawn at half
			// alpha.
			LoadGameButton.alpha = 0.5f;
		}
		
		NewGameButton.onMouseEnterOT = MouseEnterHandler;
		NewGameButton.onMouseExitOT = MouseExitHandler;
		
		MoreAppsButton.onMouseEnterOT = MouseEnterHandler;
		MoreAppsButton.onMouseExitOT = MouseExitHandler;
		
		CreditsButton.onMouseEnterOT = MouseEnterHandler;
		CreditsButton.onMouseExitOT = MouseExitHandler;
		
		if (ExitButton != null){
			ExitButton.onMouseEnterOT = MouseEnterHandler;
			ExitButton.onMouseExitOT = MouseExitHandler;
		}
		
		if (UnlockButton != null){
			UnlockButton.onMouseEnterOT = MouseEnterHandler;
			UnlockButton.onMouseExitOT = MouseExitHandler;
		}
		
		MoreAppsButton.onInput = MoreAppsInput;
		CreditsButton.onInput = CreditsInput;
		FacebookButton.onInput = FacebookInput;
		TwitterButton.onInput = TwitterInput;
		if (ExitButton != null){
			ExitButton.onInput = ExitInput;
		}
		if (GameCenterButton != null){
			GameCenterButton.onInput = GameCenterInput;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Handlers set highlights without a matching reset, so each frame this reverts any of the
		// four main buttons that OT.Over does not report as under the pointer.
		if (!OT.Over(NewGameButton)){
			NewGameButton.tintColor = DefaultColor;
		}
		if (!OT.Over(LoadGameButton)){
			LoadGameButton.tintColor = DefaultColor;
		}
		if (!OT.Over(MoreAppsButton)){
			MoreAppsButton.tintColor = DefaultColor;
		}
		if (!OT.Over(CreditsButton)){
			CreditsButton.tintColor = DefaultColor;
		}

		// On the main menu, Escape quits the application instead of changing scene.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
