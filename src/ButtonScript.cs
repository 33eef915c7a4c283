/*
 * Base class for clickable sprite buttons. Start takes the OTSprite on the same object, hooks
 * hover events to swap frames, and hooks input so that a left-button release calls the subclass's
 * Callback.
 */
using UnityEngine;

public abstract class ButtonScript : MonoBehaviour {

	public string DefaultFrame;
	public string HoverFrame;
	public bool ChangeOnHover = true;

	protected OTSprite sprite;
	protected abstract void Callback();
	// Use this for initialization
	void Start () {
		sprite = this.GetComponent<OTSprite>();
		
		if (ChangeOnHover)
		{
			sprite.onMouseEnterOT += mouseEnter;
			sprite.onMouseExitOT += mouseExit;
		}
		sprite.onInput += OnInput;
	}
	
	protected void mouseEnter(OTObject obj) {
		sprite.frameName = HoverFrame;
	}

	protected void mouseExit(OTObject obj) {
		sprite.frameName = DefaultFrame;
	}
	
	protected void OnInput(OTObject obj) {
		// A press or held button shows the hover frame when ChangeOnHover is set; only a release
		// reaches Callback.
		if (Input.GetMouseButtonDown(0) || Input.GetMouseButton(0)){
			if (ChangeOnHover)
				sprite.frameName = HoverFrame;
		}
		else if (Input.GetMouseButtonUp(0)){
			Callback();
		} 
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
