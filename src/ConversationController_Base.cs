/*
 * Runs the shared part of every character conversation window. StartUp hides the character's
 * sprite and closes other open dialogs. It then wires input callbacks, plays the intro text and
 * sound, fills the three menu lines and last calls the subclass's Initialise. Response text lives
 * in Pages and is shown one page at a time through ShowResponsePage, which also sets the pose
 * frame and the paging buttons. Every input callback runs on each input event, but it acts only
 * when the left button is released that frame. So hover can move the fingerprint marker, while the
 * click action waits for release.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class ConversationController_Base : OTObject
{
    public TextAsset MenuOptionsFile;

    public TextAsset IntroFile;
    public TextAsset IntroFile2;
    
    public OTTextSprite TopFrameText;

    public OTTextSprite TopFramePageNumber;

    public OTTextSprite BottomFrameTextLine1;
    public OTTextSprite BottomFrameTextLine2;
    public OTTextSprite BottomFrameTextLine3;

    public OTObject BottomFrameHotspot1;
    public OTObject BottomFrameHotspot2;
    public OTObject BottomFrameHotspot3;

    public OTSprite BottomFramePointer;
    public OTSprite BottomFrameFingerprint;

    public OTObject NextResponsePageBtn;
    public OTObject PrevResponsePageBtn;

    public OTObject CloseButton;

    public GameObject CharacterSprite;

    /// <summary>
    /// CurrentChoiceOffset is kept for subclasses that page through choices. CurrentResponseOffset
    /// is the index in Pages of the page now shown, and the paging buttons step it by one.
    /// </summary>
    protected int CurrentChoiceOffset = 0;
    protected int CurrentResponseOffset = 0;
    /// <summary>
    /// PopulateResponses replaces this list outright, while LoadIntroText hands it to the parser to
    /// fill.
    /// </summary>
    protected List<ConvPage> Pages = new List<ConvPage>();

    public OTSprite PoseObj;
    /// <summary>
    /// Added to a page's 1-based poseId to pick the pose frame. For example, PoseOffset 4 with
    /// poseId 1 gives frame 4.
    /// </summary>
    public int PoseOffset = 0;

    public string SoundFolder = string.Empty;

    /// <summary>
    /// The index is not range-checked here, so this relies on ShowResponsePage having hidden the
    /// button on the last page.
    /// </summary>
    protected void NextResponsePageMouseDown(OTObject obj)
    {
        if (Input.GetMouseButtonUp(0))
        {
            ShowResponsePage(CurrentResponseOffset + 1);
        }
    }

    protected void PrevResponsePageMouseDown(OTObject obj)
    {
        if (Input.GetMouseButtonUp(0))
        {
            ShowResponsePage(CurrentResponseOffset - 1);
        }
    }

    /// <summary>
    /// The fingerprint follows the close button on any input, and the window closes only on
    /// release. Closing re-shows the character sprite that StartUp hid.
    /// </summary>
    protected void CloseButtonMouseDown(OTObject obj)
    {
        CalculateMenuFingerprintPosition(obj, -10);

        if (Input.GetMouseButtonUp(0))
        {
            OT.DestroyObject(gameObject);
            CharacterSprite.SetActive(true);

            if (audio != null)
            {
                StopSound();
            }
        }
    }

    /// <summary>
    /// Places the pointer 50 units right of the text's collider edge and 15 below its origin. For
    /// example, text at x 100 with width 200 puts the pointer at x 350.
    /// </summary>
    protected void CalculatePointerPosition(OTObject textObject)
    {
        if (BottomFramePointer == null)
        {
            return;
        }
        
        Vector2 pos = BottomFramePointer.position;
        pos.x = textObject.position.x + textObject.collider.bounds.size.x + 50;
        pos.y = textObject.position.y - 15;
        BottomFramePointer.position = pos;
        BottomFramePointer.renderer.enabled = true;
    }

    /// <summary>
    /// Offsets the marker 10 right of and 15 below the object, plus yOffset. The close button
    /// passes -10 to drop it further.
    /// </summary>
    protected void CalculateMenuFingerprintPosition(OTObject menuObject, int yOffset)
    {
        Debug.Log ("Fingerprint: " + menuObject +", " + yOffset);

        if (BottomFrameFingerprint == null)
        {
            return;
        }
        
        Vector2 pos = BottomFrameFingerprint.position;
        pos.x = menuObject.position.x + 10;
        pos.y = menuObject.position.y - 15 + yOffset;
        BottomFrameFingerprint.position = pos;
        BottomFrameFingerprint.renderer.enabled = true;
    }
    
    protected void HidePointer()
    {
        if (BottomFramePointer == null)
        {
            return;
        }
        
        BottomFramePointer.renderer.enabled = false;
    }

    protected void HideMenuFingerprint()
    {
        if (BottomFrameFingerprint == null)
        {
            return;
        }
        
        BottomFrameFingerprint.renderer.enabled = false;
    }


    public void PopulateResponses(List<ConvPage> pages)
    {
        Pages = pages;
        ShowResponsePage(0);
    }

    protected void SetResponseText(string responseText)
    {
        TopFrameText.text = responseText;
    }

    protected void SetResponsePageNum(int page)
    {
        // A single page shows no label. Otherwise the label is 1-based, so page index 1 of 3 reads
        // "Page 2 of 3".
        if (Pages.Count == 1)
        {
            TopFramePageNumber.text = string.Empty;
        }
        else
        {
            TopFramePageNumber.text = "Page " + (page + 1) + " of " + Pages.Count;
        }
    }

    /// <summary>
    /// page must be a valid index into Pages. The next button shows while a later page exists (page
    /// &lt; Count - 1), and the previous button shows for any page above 0. Only
    /// NextResponsePageBtn is null-checked, so both buttons must be assigned together.
    /// </summary>
    protected void ShowResponsePage(int page)
    {
        CurrentResponseOffset = page;
        SetResponseText(Pages[page].text);
        SetResponsePageNum(page);
        
        PoseObj.frameIndex = PoseOffset + (Pages[page].poseId - 1);

        if (NextResponsePageBtn != null)
        {
            NextResponsePageBtn.gameObject.SetActive((Pages.Count - 1) > page);
            PrevResponsePageBtn.gameObject.SetActive((page > 0));
        }

    }

    protected void LoadIntroText()
    {
        string sound = string.Empty;

        // The first visit, keyed by the character sprite's name, uses IntroFile and records the
        // visit. Every later visit uses IntroFile2. The parser returns the sound name through
        // sound.
        if (!SaveSystem.HasTalkedTo(CharacterSprite.name)) {
            ConversationFileParser.ParseIntroFile(IntroFile, Pages, ref sound);
            SaveSystem.MarkPersonAsTalkedTo(CharacterSprite.name);
        } else {
            ConversationFileParser.ParseIntroFile(IntroFile2, Pages, ref sound);
        }

        PlaySound(sound);
        
        ShowResponsePage(0);
    }

    protected abstract void Initialise();

    
    public override void StartUp()
    {
        base.StartUp();
        
        // Hidden while the window is open; the close handlers set it active again.
        CharacterSprite.SetActive(false);
        
        // Only one dialog may be open at a time, so every other window tagged DialogWindow is
        // destroyed. A conversation closed this way shows its character again, as its close button
        // does, unless that character is this one's.
        GameObject[] dialogWindows = GameObject.FindGameObjectsWithTag("DialogWindow");

        foreach (GameObject dlg in dialogWindows)
        {
            if (dlg != gameObject)
            {
                ConversationController_Base other = dlg.GetComponent<ConversationController_Base>();
                if (other != null && other.CharacterSprite != CharacterSprite)
                {
                    other.CharacterSprite.SetActive(true);
                }
                Debug.Log ("Destroying " + dlg);
                OT.DestroyObject (dlg);
            }
        }
        
        // Paging buttons and the close button are optional, but the three menu hotspots are not
        // null-checked and must be assigned.
        if (NextResponsePageBtn != null)
        {
            NextResponsePageBtn.onInput = NextResponsePageMouseDown;
            PrevResponsePageBtn.onInput = PrevResponsePageMouseDown;
        }
        
        if (CloseButton != null)
        {
            CloseButton.onInput = CloseButtonMouseDown;
        }
        
        BottomFrameHotspot1.onInput = MenuItem1Clicked;
        BottomFrameHotspot2.onInput = MenuItem2Clicked;
        BottomFrameHotspot3.onInput = MenuItem3Clicked;
        
        StopSound ();
        // LoadIntroText runs before Initialise, so Pages already holds the intro when the subclass
        // sets up. Initialise runs after LoadMenuOptions, so a subclass can hide menu lines the
        // parser just filled.
        LoadIntroText();
        LoadMenuOptions (MenuOptionsFile);
        HideMenuFingerprint();
        HidePointer();
        Initialise();
    }

    protected void LoadMenuOptions(TextAsset file)
    {
        // The parser writes the three menu line texts directly through the ref arguments.
        ConversationFileParser.ParseMenuOptions(file, ref BottomFrameTextLine1.text, ref BottomFrameTextLine2.text, ref BottomFrameTextLine3.text);
    }
    
    protected abstract void MenuItem1Clicked(OTObject obj);
    protected abstract void MenuItem2Clicked(OTObject obj);
    protected abstract void MenuItem3Clicked(OTObject obj);

    /// <summary>
    /// Loads the clip from Resources at SoundFolder + "/" + file. For example, folder "Voices" and
    /// file "Hello" load "Voices/Hello".
    /// </summary>
    protected void PlaySound(string file)
    {
        Debug.Log ("PLAYING SOUND FILE: " + SoundFolder + "/" + file);
        audio.clip = (AudioClip)Resources.Load(SoundFolder + "/" + file);
        audio.Play ();
    }

    protected void StopSound()
    {
        Debug.Log ("SOUND STOPPED");
        // The clip is also cleared, so a later Play cannot replay the old sound.
        audio.Stop ();
        audio.clip = null;
    }
}
