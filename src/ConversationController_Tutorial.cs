/*
 * Plays a tutorial conversation whose three menu items show fixed entries 0, 1 and 2 of the parsed
 * TutorialResponses. Each menu item moves the fingerprint on hover, and on release it shows that
 * entry's pages, plays its sound and parks the pointer beside the chosen line.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConversationController_Tutorial : ConversationController_Base
{
    protected List<ConvSubject> Responses = new List<ConvSubject>();

    public TextAsset TutorialResponses;

    protected override void Initialise()
    {
        ConversationFileParser.ParseSubjectsFile(TutorialResponses, Responses);
        // Initialise runs after LoadIntroText, so this shows the first intro page again.
        ShowResponsePage(0);
    }

    /// <summary>
    /// id indexes the parsed list, so the file must hold at least three subjects for the three menu
    /// items.
    /// </summary>
    protected void LoadResponse(int id)
    {
        ConvSubject subject = Responses[id];
        PopulateResponses(subject.pages);
        PlaySound(subject.soundFile);
    }
    
    protected override void MenuItem1Clicked(OTObject obj)
    {
        CalculateMenuFingerprintPosition(obj, 0);
        
        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }
        
        LoadResponse(0);
        
        CalculatePointerPosition(BottomFrameTextLine1);
        HideMenuFingerprint();
    }
    
    protected override void MenuItem2Clicked(OTObject obj)
    {
        CalculateMenuFingerprintPosition(obj, 0);
        
        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }
        
        LoadResponse(1);
        
        CalculatePointerPosition(BottomFrameTextLine2);
        HideMenuFingerprint();
    }
    
    protected override void MenuItem3Clicked(OTObject obj)
    {
        CalculateMenuFingerprintPosition(obj, 0);
        
        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }
        
        LoadResponse(2);
        
        CalculatePointerPosition(BottomFrameTextLine3);
        HideMenuFingerprint();
    }
    
    protected override void Update()
    {
        // Hides the menu fingerprint unless the mouse is over a menu item or the close button.
        if (!OT.Over(BottomFrameHotspot1) && 
            !OT.Over(BottomFrameHotspot2) && 
            !OT.Over(BottomFrameHotspot3) && 
            !OT.Over(CloseButton))
        {
            HideMenuFingerprint();
        }
    }
}
