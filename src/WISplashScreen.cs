using UnityEngine;

/// <summary>
/// WISplashScreen.
/// </summary>
public class WISplashScreen : MonoBehaviour {
	
	// Splash screen state.
	protected enum SplashScreenState
	{
		FadeIn,
		Delay,
		FadeOut
	}
	protected SplashScreenState State;
	protected float StartTime;

	public AnimationCurve FadeInCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
	public float Delay = 2.5f;
	public AnimationCurve FadeOutCurve = AnimationCurve.EaseInOut(0, 1, 1, 0);
	
	// Start this instance.
	void Start ()
	{
		State = SplashScreenState.FadeIn;
		StartTime = Time.timeSinceLevelLoad;
		
		// Don't destroy on load.
		DontDestroyOnLoad(gameObject);
	}
	
	// Update this instance.
	void Update ()
	{
		switch(State)
		{
		case SplashScreenState.FadeIn:
			{
				// The default curve goes from 0 to 1 over one second, so the fade-in takes about a
				// second.
				renderer.material.color = Color.Lerp( Color.clear, Color.white, FadeInCurve.Evaluate(Time.timeSinceLevelLoad - StartTime));
				
				// Exact equality needs the curve to end at exactly 1; a curve that never reaches 1
				// keeps the splash stuck fading in.
				if(renderer.material.color == Color.white)
				{
					State = SplashScreenState.Delay;
					// The load resets timeSinceLevelLoad, so the delay is measured from the start
					// of the next scene's clock.
					StartTime = 0;
					Application.LoadLevel(1);
				} // end if
			}
			break;
			
		case SplashScreenState.Delay:
			{
				if(Time.timeSinceLevelLoad > StartTime + Delay)
				{
					State = SplashScreenState.FadeOut;
					StartTime = Time.timeSinceLevelLoad;
				} // end if
			}
			break;
			
		case SplashScreenState.FadeOut:
			{
				renderer.material.color = Color.Lerp( Color.clear, Color.white, FadeOutCurve.Evaluate(Time.timeSinceLevelLoad - StartTime));
				
				// The object is only destroyed once the fade-out curve ends exactly at 0.
				if(renderer.material.color == Color.clear)
				{
					// Needed because the object was kept alive across the scene load.
					Destroy(gameObject);
				}
			}
			break;
		} // end switch
	}
}
