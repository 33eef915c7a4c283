/*
 * Each frame sets the object's x or y to the coordinate captured in Start plus the curve value at
 * level time, times Scale.
 */
using UnityEngine;

public class ArrowTweenScript : MonoBehaviour {

	public AnimationCurve HeightCurve;
	public bool Horizontal = false;
	
	protected float StartHeight;
	public float Scale = 10;

	// Use this for initialization
	void Start () {
		if (Horizontal)
			StartHeight = this.transform.position.x;
		else
			StartHeight = this.transform.position.y;
	}

	void Update () {
		Vector3 tmpPos = this.transform.position;
		if (Horizontal)
			tmpPos.x = StartHeight + HeightCurve.Evaluate(Time.timeSinceLevelLoad) * Scale;
		else
			tmpPos.y = StartHeight + HeightCurve.Evaluate(Time.timeSinceLevelLoad) * Scale;
		
		// The other two axes keep their current values.
		this.transform.position = tmpPos;
	}
}
