/*
 * Runs a multiple-choice quiz. Initialise parses the questions, and menu item 2 starts the quiz at
 * question 0. Each question's answers are shuffled into the eight answer slots, and each slot's
 * data holds whether it is the correct one. A right answer shows the reply and a next-question
 * button. A wrong answer ends the quiz during the first nine questions, and after that it shows
 * the other reply and continues. Reaching index 17 shows the scored ending, unlocks achievements,
 * and offers a click that deletes saved data and loads the credits scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConversationController_Quiz : ConversationController_Base
{
    public TextAsset QuizQuestions;
    public TextAsset QuizGameOvers;

    public OTTextSprite[] AnswerText = new OTTextSprite[8];
    public OTObject[] AnswerHotspots = new OTObject[8];
    public OTSprite GameOverCollision;
    public OTTextSprite CongratulationsText;
    public OTSprite NextQuestionSprite;

    protected List<QuizQuestion> questions = new List<QuizQuestion>();

    /// <summary>
    /// Stays -1 until LoadQuestion first stores an index.
    /// </summary>
    protected int currentQuestionId = -1;
    
    protected int correctAnswers = 0;

    protected void ShowNextQuestionButton()
    {
        ClearOptionsList();
        NextQuestionSprite.gameObject.SetActive(true);
    }

    /// <summary>
    /// The next-question button hides before loading, so the same question cannot be advanced
    /// twice.
    /// </summary>
    protected void LoadNextQuestion(OTObject obj)
    {
        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }

        NextQuestionSprite.gameObject.SetActive(false);
        LoadQuestion(currentQuestionId + 1);
        StopSound();
    }
    
    protected void ChoiceClicked(OTObject obj)
    {
        Debug.Log ("ChoiceClicked " + obj);

        CalculateMenuFingerprintPosition(obj, 0);

        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }

        HideMenuFingerprint();

        // data is the bool PopulateAnswer stored, and answer texts and hotspots share this
        // handler.
        if ((bool)obj.data)
        {
            SetResponseText(questions[currentQuestionId].response1);
            PlaySound(questions[currentQuestionId].soundFile);
            correctAnswers++;
            ShowNextQuestionButton();
        }
        else
        {
            ClearOptionsList();
            // Indexes 0 to 8 end the quiz on a wrong answer, because no next-question button is
            // shown. The "No" sound loads from SoundFolder like any other.
            if (currentQuestionId < 9)
            {
                SetResponseText("No, that is incorrect. Come back when you have learnt some more my friend.\n\nPlease click the City Map to continue the investigation.");
                PlaySound("No");
            }
            else
            {
                SetResponseText(questions[currentQuestionId].response2);
                ShowNextQuestionButton();
            }
        }
    }

    protected override void Initialise()
    {
        ConversationFileParser.ParseQuizFile(QuizQuestions, questions);

        NextQuestionSprite.gameObject.SetActive(false);
        NextQuestionSprite.onInput = LoadNextQuestion;
        CongratulationsText.gameObject.SetActive(false);
        GameOverCollision.gameObject.SetActive(false);
        
        for (int i = 0; i < AnswerText.Length; i++)
        {
            AnswerText[i].text = string.Empty;
        }

        for (int i = 0; i < AnswerHotspots.Length; i++)
        {
            AnswerHotspots[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// This also blanks and disables the menu lines and hotspots, so the menu cannot restart the
    /// quiz midway.
    /// </summary>
    protected void ClearOptionsList()
    {
        for (int i = 0; i < AnswerText.Length; i++)
        {            
            AnswerText[i].text = string.Empty;
        }
                
        for (int i = 0; i < AnswerHotspots.Length; i++)
        {
            AnswerHotspots[i].gameObject.SetActive(false);
        }

        BottomFrameTextLine1.text = string.Empty;
        BottomFrameTextLine2.text = string.Empty;
        BottomFrameTextLine3.text = string.Empty;
        
        BottomFrameHotspot1.gameObject.SetActive(false);
        BottomFrameHotspot2.gameObject.SetActive(false);
        BottomFrameHotspot3.gameObject.SetActive(false);
    }

    protected void GameOverObjectClicked(OTObject obj)
    {
        if (Input.GetMouseButtonUp(0))
        {
            SaveSystem.DeleteSavedData();
            Application.LoadLevel ("CreditsScreen");
        }
    }

    protected void ShowGameOverMessage()
    {
        CongratulationsText.gameObject.SetActive(true);
        GameOverCollision.gameObject.SetActive(true);
        GameOverCollision.onInput = GameOverObjectClicked;
        ClearOptionsList();

        string[] endings = QuizGameOvers.text.Split('\n');
        int type;
        // Reaching the ending needs all of the first nine answers right, so correctAnswers runs
        // from 9 to 17 and the score from 20 to 100. For example, 13 correct gives 20 + 40 = 60,
        // which is tier 1.
        float percent = 20 + 10 * (correctAnswers - 9);
        
        // Tiers: 17 correct is 3, 14 to 16 is 2, 12 to 13 is 1, and 9 to 11 is 0.
        if (correctAnswers == 17)
        {
            type = 3;
        }
        else if (correctAnswers >= 14)
        {
            type = 2;
        }
        else if (correctAnswers >= 12)
        {
            type = 1;
        }
        else
        {
            type = 0;
        }

        string message = "You scored " + Mathf.RoundToInt(percent) + " out of a possible 100";

        if (type == 3)
        {
            GameCenter.UnlockAchievement("FindingYourStride");
        }

        // Tier 3 also meets this test, so a perfect score unlocks both achievements.
        if (type >= 2)
        {
            GameCenter.UnlockAchievement("DeadOverall");
        }

        if (type == 0)
        {
            GameCenter.UnlockAchievement("DodgyDetective");
        }

        // The endings file holds pairs of lines: a title at type * 2 and a body at type * 2 + 1,
        // with '#' marking line breaks. Tier 3 therefore needs at least eight lines.
        SetResponseText(endings[type * 2 + 1].Replace('#', '\n'));
        CongratulationsText.text = endings[type * 2] + "\n" + message;
    }

    /// <summary>
    /// answerId indexes the question's answers, while textObj and hotspot belong to the randomly
    /// chosen slot. Slots without an answer are blanked and unhooked.
    /// </summary>
    protected void PopulateAnswer(OTTextSprite textObj, OTObject hotspot, int answerId)
    {
        if (answerId < questions[currentQuestionId].numAnswers)
        {
            textObj.onInput = ChoiceClicked;
            textObj.text = questions[currentQuestionId].answers[answerId];
            
            hotspot.data = (answerId == questions[currentQuestionId].correctAnswer);
            textObj.data = hotspot.data;
            hotspot.onInput = ChoiceClicked;
            hotspot.gameObject.SetActive(true);
        }
        else
        {
            textObj.onInput = null;
            textObj.text = string.Empty;

            hotspot.data = false;
            hotspot.onInput = null;
            hotspot.gameObject.SetActive(false);
        }
    }
    
    protected void LoadQuestion(int questionId)
    {
        ClearOptionsList();

        // 17 is the count of questions played; asking for index 17 shows the ending instead.
        if (questionId == 17)
        {
            ShowGameOverMessage();
            return;
        }

        currentQuestionId = questionId;
        QuizQuestion question = questions[questionId];

        // Unlike ShowResponsePage, poseId is added here without subtracting 1.
        PoseObj.frameIndex = PoseOffset + question.poseId;
        SetResponseText(question.question);
        
        // freeSlots starts as 0 to numAnswers - 1. Each answer takes a random slot that remains,
        // and Remove drops that value so no slot is used twice. For example, with 3 answers,
        // answer 0 may take slot 2, then answer 1 chooses from {0, 1}. numAnswers must not exceed
        // the eight slots.
        List<int> freeSlots = new List<int>(question.numAnswers);

        for (int i = 0; i < question.numAnswers; i++)
        {
            freeSlots.Add(i);
        }

        // pick random order for answers
        for (int i = 0; i < question.numAnswers; i++)
        {
            int j = freeSlots[Random.Range(0, freeSlots.Count)];
            freeSlots.Remove(j);
            PopulateAnswer(AnswerText[j], AnswerHotspots[j], i);
        }
    }

    protected override void MenuItem1Clicked(OTObject obj)
    {

    }

    protected override void MenuItem2Clicked(OTObject obj)
    {
        CalculateMenuFingerprintPosition(obj, 0);

        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }

        LoadQuestion(0);
        StopSound();
        HideMenuFingerprint();
    }
    
    /// <summary>
    /// Closes the window on release and re-shows the character, like the base close button.
    /// </summary>
    protected override void MenuItem3Clicked(OTObject obj)
    {
        CalculateMenuFingerprintPosition(obj, 0);

        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }

        OT.DestroyObject(gameObject);
        CharacterSprite.SetActive(true);
    }

    protected override void Update()
    {
        // The fingerprint stays while the mouse is over menu items 2 or 3 or any answer, and
        // otherwise hides.
        if (OT.Over (BottomFrameHotspot2))
        {
            return;
        }

        if (OT.Over (BottomFrameHotspot3))
        {
            return;
        }

        for (int i = 0; i < AnswerHotspots.Length; i++)
        {
            if (OT.Over(AnswerHotspots[i]))
            {
                return;
            }
        }

        HideMenuFingerprint();
    }
}
