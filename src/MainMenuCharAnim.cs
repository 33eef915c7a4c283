using UnityEngine;

/// <summary>
/// The character's x moves between the two boundaries by the curve value: 0 gives LeftBoundary and
/// 1 gives RightBoundary.
/// </summary>
public class MainMenuCharAnim : MonoBehaviour {
	
	public OTSprite AnimChar;
	public AnimationCurve Curve;
	public float LeftBoundary;
	public float RightBoundary;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector2 p = AnimChar.position;
	
		// Curve values outside 0..1 are clamped by Mathf.Lerp, so x never leaves the boundaries.
		p.x = Mathf.Lerp(LeftBoundary, RightBoundary, Curve.Evaluate(Time.timeSinceLevelLoad));
		
		AnimChar.position = p;
	}
}
