/*
 * Runs the standard interview, whose three menu items open a subject list, an alibi list and a
 * motive list. All three lists fill the shared Responses list from their files. Subjects are shown
 * eight per page in the choice box, while alibi and motive entries map one-to-one onto the people
 * hotspots. Picking an entry shows its pages through PopulateResponses and plays its sound. Clue
 * subjects stay hidden until SaveSystem reports the clue found. The right-frame fingerprint
 * follows hover, and Update returns it to ActiveSelection when the mouse leaves the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConversationController_Normal : ConversationController_Base
{
    public GameObject ChoiceBoxParent;
    public OTObject[] ChoiceHotspots;
    public OTTextSprite[] ChoiceTextSprites;
    public OTTextSprite ChoicePageNumber;
    public OTObject NextSubjectPageBtn;
    public OTObject PrevSubjectPageBtn;
    public OTSprite RightFrameFingerprint;
    /// <summary>
    /// The hotspot last clicked in the visible list. Update puts the fingerprint back on it, and
    /// loading a list or page clears it.
    /// </summary>
    public OTObject ActiveSelection;
    public GameObject PeopleBoxParent;
    public OTObject[] PeopleHotspots;

    public TextAsset ResponseFile;
    public TextAsset AlibiFile;
    public TextAsset MotiveFile;

    /// <summary>
    /// Holds whichever list was loaded last. Subject hotspots index it by page offset plus slot,
    /// and people hotspots index it by slot alone.
    /// </summary>
    protected List<ConvSubject> Responses = new List<ConvSubject>();

    /// <summary>
    /// Compared case-insensitively with subject titles, both to remove clues not yet found and to
    /// tint the ones shown.
    /// </summary>
    protected string[] ClueItems = new string[] {
        "Bill of Dagger",
        "Bill of Medicine", 
        "Burned shoes",             
        "Diary of Michael",
        "Diary of Walter",
        "Phial of Medicine",
        "Teacup"
    };

    protected override void Initialise()
    {
        // When a file is missing its menu line is hidden, and the matching click handler also
        // returns at once, so the option cannot be opened.
        if (AlibiFile == null)
        {
            BottomFrameTextLine2.gameObject.SetActive(false);
        }
        
        if (MotiveFile == null)
        {
            BottomFrameTextLine3.gameObject.SetActive(false);
        }
        
        if (ChoiceBoxParent != null)
        {
            ChoiceBoxParent.SetActive(false);
        }

        if (PeopleBoxParent != null)
        {
            PeopleBoxParent.SetActive(false);
        }

        for (int i = 0; i < ChoiceHotspots.Length; i++)
        {
            ChoiceHotspots[i].onInput = SubjectClickCallback;
            // data stores the slot index, which the click callbacks read back to find the entry.
            ChoiceHotspots[i].data = i;
        }
        
        for (int i = 0; i < PeopleHotspots.Length; i++)
        {
            PeopleHotspots[i].onInput = PeopleClickCallback;
            PeopleHotspots[i].data = i;
        }

        NextSubjectPageBtn.onInput = NextSubjectPageMouseDown;
        PrevSubjectPageBtn.onInput = PrevSubjectPageMouseDown;

        HideFingerprint();
    }

    /// <summary>
    /// Places the marker 30 right of and 15 below the text, plus yOffset. People entries pass -10.
    /// </summary>
    protected void CalculateFingerprintPosition(OTObject textObject, int yOffset)
    {
        if (RightFrameFingerprint == null)
        {
            return;
        }
        
        Vector2 pos = RightFrameFingerprint.position;
        pos.x = textObject.position.x + 30;
        pos.y = textObject.position.y - 15 + yOffset;
        RightFrameFingerprint.position = pos;
        RightFrameFingerprint.gameObject.SetActive(true);
    }
    
    protected void HideFingerprint()
    {
        if (RightFrameFingerprint == null)
        {
            return;
        }

        RightFrameFingerprint.gameObject.SetActive(false);
    }

    protected void SubjectClickCallback(OTObject obj)
    {
        // The page offset plus the slot gives the list index; for example, offset 8 and slot 2
        // give entry 10. Empty slots past the end of the list are ignored before the fingerprint
        // moves.
        int index = CurrentChoiceOffset + (int)obj.data;

        if (index > Responses.Count - 1)
        {
            return;
        }

        CalculateFingerprintPosition(obj, 0);

        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }
        
        ConvSubject subject = Responses[index];
        PopulateResponses(subject.pages);
        ActiveSelection = obj;

        PlaySound(subject.soundFile);
    }

    protected void PeopleClickCallback(OTObject obj)
    {
        CalculateFingerprintPosition(obj, -10);

        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }
                
        // The slot index is used with no page offset and no range check, so each active people
        // hotspot needs a matching entry.
        ConvSubject subject = Responses[(int)obj.data];
        PopulateResponses(subject.pages);
        PlaySound(subject.soundFile);

        ActiveSelection = obj;
    }

    protected void LoadSubjectList()
    {
        ConversationFileParser.ParseSubjectsFile(ResponseFile, Responses);

        // remove clues
        for (int i = Responses.Count - 1; i >= 0; i--)
        {
            foreach (string c in ClueItems)
            {
                if (SaveSystem.HasFoundClue(c))
                {
                    continue;
                }

                if (Responses[i].subject.Equals(c, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    Responses.RemoveAt(i);
                    Debug.Log ("Removing clue " + c);
                    break;
                }
            }
        }

        PeopleBoxParent.SetActive(false);
        ChoiceBoxParent.SetActive(true);
        // The fingerprint is moved under the visible box so it shows and hides with that box.
        RightFrameFingerprint.transform.parent = ChoiceBoxParent.transform;
        
        HideFingerprint();
        
        LoadSubjectPage(0);
        
        ActiveSelection = null;
        StopSound ();
    }

    /// <summary>
    /// There is no paging here; people hotspots map to entries by position.
    /// </summary>
    protected void LoadAlibiList()
    {
        ConversationFileParser.ParseSubjectsFile(AlibiFile, Responses);
        
        PeopleBoxParent.SetActive(true);
        ChoiceBoxParent.SetActive(false);
        RightFrameFingerprint.transform.parent = PeopleBoxParent.transform;
        
        HideFingerprint();

        
        ActiveSelection = null;
        StopSound ();
    }

    protected void LoadMotiveList()
    {
        ConversationFileParser.ParseSubjectsFile(MotiveFile, Responses);

        PeopleBoxParent.SetActive(true);
        ChoiceBoxParent.SetActive(false);
        RightFrameFingerprint.transform.parent = PeopleBoxParent.transform;
        
        HideFingerprint();

        ActiveSelection = null;
        StopSound ();
    }
    
    protected void LoadSubject(int offset, OTTextSprite obj, int responseIndex)
    {
        // Offsets past the end blank the slot. Matching clue subjects, which after filtering are
        // only the found ones, are tinted dark red instead of black.
        if (offset > Responses.Count - 1)
        {
            obj.text = string.Empty;
        }
        else
        {
            obj.text = Responses[offset].subject;
            obj.tintColor = Color.black;

            foreach (string c in ClueItems)
            {
                if (Responses[offset].subject.Equals(c, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    obj.tintColor = new Color(0.45f, 0f, 0f);
                }
            }
        }
    }

    protected void SetSubjectPageNumber(int page)
    {
        // The total is (Count - 1) / 8 + 1. For example, 17 subjects give 16 / 8 + 1 = 3 pages,
        // and 0 subjects give 0 + 1 = 1, since integer division truncates -1 / 8 to 0.
        ChoicePageNumber.text = page + " of " + (((Responses.Count - 1) / 8) + 1);
    }

    protected void LoadSubjectPage(int offset)
    {
        CurrentChoiceOffset = offset;
        SetSubjectPageNumber((offset / 8) + 1);

        for (int i = 0; i < 8; i++)
        {
            LoadSubject(offset + i, ChoiceTextSprites[i], i);
        }

        // offset + 7 <= Count - 2 is the same as offset + 8 < Count, so the button shows only when
        // a subject lies past this page. With offset 8, it shows for 17 subjects (15 <= 15) and is
        // hidden for 16 (15 <= 14).
        NextSubjectPageBtn.gameObject.SetActive((offset + 7) <= (Responses.Count - 2));
        PrevSubjectPageBtn.gameObject.SetActive(offset > 0);
        HideFingerprint();
        ActiveSelection = null;
    }

    protected override void MenuItem1Clicked(OTObject obj)
    {
        // The fingerprint follows hover, and the list loads only on release. The pointer is then
        // parked beside the chosen menu line.
        CalculateMenuFingerprintPosition(obj, 0);

        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }

        LoadSubjectList();
        HideMenuFingerprint();
        CalculatePointerPosition(BottomFrameTextLine1);
    }

    protected override void MenuItem2Clicked(OTObject obj)
    {
        if (AlibiFile == null)
        {
            return;
        }

        CalculateMenuFingerprintPosition(obj, 0);
        
        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }
        
        LoadAlibiList();
        HideMenuFingerprint();
        CalculatePointerPosition(BottomFrameTextLine2);
    }
    
    protected override void MenuItem3Clicked(OTObject obj)
    {
        if (MotiveFile == null)
        {
            return;
        }

        CalculateMenuFingerprintPosition(obj, 0);

        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }

        LoadMotiveList();
        HideMenuFingerprint();
        CalculatePointerPosition(BottomFrameTextLine3);        
    }


    protected void NextSubjectPageMouseDown(OTObject obj)
    {
        if (Input.GetMouseButtonUp(0))
        {
            // The next-page button is shown only when a later page exists, and the offset is not
            // checked again here.
            LoadSubjectPage(CurrentChoiceOffset + 8);
        }
    }

    protected void PrevSubjectPageMouseDown(OTObject obj)
    {
        if (Input.GetMouseButtonUp(0))
        {
            LoadSubjectPage(CurrentChoiceOffset - 8);
        }
    }


    protected override void Update()
    {
        // The menu fingerprint stays only while the mouse is over a menu item or the close button.
        if (!OT.Over(BottomFrameHotspot1) && 
            !OT.Over(BottomFrameHotspot2) && 
            !OT.Over(BottomFrameHotspot3) && 
            !OT.Over(CloseButton))
        {
            HideMenuFingerprint();
        }

        // While a list hotspot is hovered, Update returns and leaves the fingerprint where the
        // hover callback put it. Otherwise the fingerprint snaps back to ActiveSelection, or hides
        // if there is none.
        if (ChoiceBoxParent.activeSelf)
        {
            for (int i = 0; i < ChoiceHotspots.Length; i++)
            {
                if (OT.Over(ChoiceHotspots[i]))
                {
                    return;
                }
            }
            
            if (ActiveSelection != null)
            {
                CalculateFingerprintPosition(ActiveSelection, 0);
            }
            else
            {
                HideFingerprint();
            }
        }
        else if (PeopleBoxParent.activeSelf)
        {
            for (int i = 0; i < PeopleHotspots.Length; i++)
            {
                if (OT.Over(PeopleHotspots[i]))
                {
                    return;
                }
            }

            if (ActiveSelection != null)
            {
                CalculateFingerprintPosition(ActiveSelection, -10);
            }
            else
            {
                HideFingerprint();
            }
        }
    }
}
