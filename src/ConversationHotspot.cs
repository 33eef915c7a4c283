using UnityEngine;

public class ConversationHotspot : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Needs an Orthello object named like this GameObject; left release logs its name.
		OT.ObjectByName(this.name).onInput += mouseDown;
	}
	
	protected void mouseDown(OTObject obj) {
		
		if (Input.GetMouseButtonUp(0)){	
			Debug.Log(obj.name);
		} 
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
