/*
 * Keeps the quiz button in the scene only once five clues are found; clicking it creates the quiz
 * conversation object.
 */
using UnityEngine;

public class ErrolQuizButton : MonoBehaviour
{
    public ErrolQuizButton ()
    {
    }

    protected void mouseDown(OTObject obj)
    {
        if (Input.GetMouseButtonUp(0))
        {
            OT.CreateObject ("ConversationErrol_Quiz");
        }
    }

    // Use this for initialization
    void Start ()
    {
        // The check runs once in Start, so clues found later do not bring the button back until
        // the scene reloads.
        if (SaveSystem.NumCluesFound () < 5)
        {
            Destroy(this.gameObject);
        }
        else
        {
            this.GetComponent<OTSprite>().onInput += mouseDown;
        }
    }
    
    // Update is called once per frame
    void Update () 
    {

    }
}
