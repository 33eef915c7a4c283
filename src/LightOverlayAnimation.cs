/*
 * Each frame, sets the sprite's alpha to Curve sampled at the seconds since the scene loaded.
 */
using UnityEngine;

public class LightOverlayAnimation : MonoBehaviour 
{
	public AnimationCurve Curve;
	public OTSprite Sprite;
	
	void Update () 
	{
		Sprite.alpha = Curve.Evaluate(Time.timeSinceLevelLoad);
	}
}
