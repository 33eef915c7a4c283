using UnityEngine;

public class DialogWindow : MonoBehaviour
{
    public OTObject CloseButton;

    protected void CloseDialog(OTObject obj)
    {
        if (Input.GetMouseButtonUp(0))
        {
            OT.DestroyObject(gameObject);
        }
    }

    // Use this for initialization
    void Start ()
    {
        // += adds to any existing handlers on the close button rather than replacing them.
        CloseButton.onInput += CloseDialog;
    }
    
    // Update is called once per frame
    void Update ()
    {
    
    }
}
