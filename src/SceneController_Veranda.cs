using UnityEngine;
using System.Collections;

/// <summary>
/// SceneController_Veranda.
/// </summary>
public class SceneController_Veranda : MonoBehaviour
{
	public OTObject Sparrow = null;
	public AudioSource SparrowSound = null;
	
	/// <summary>
	/// Sparrows the input.
	/// </summary>
	/// <param name='obj'>
	/// Object.
	/// </param>
	protected void SparrowInput(OTObject obj)
	{
		// Only process when user lifts their finger.
	    if(Input.GetMouseButtonUp(0))
		{
			// Hiding the bird, clearing its handler and disabling input and collider makes sure
			// the tap can only fire once, so the sound and achievement are not repeated.
			Sparrow.otRenderer.enabled = false;
			Sparrow.onInput = null;
			Sparrow.particleSystem.Play();
			Sparrow.registerInput = false;
			Sparrow.collider.enabled = false;
			
			// Play sound.
			SparrowSound.Play();
			
			GameCenter.UnlockAchievement("ToKillAMockingbird");
		} // end if
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		StartCoroutine(DelayedStart());
	}
	
	/// <summary>
	/// Delayeds the start.
	/// </summary>
	/// <returns>
	/// The start.
	/// </returns>
	protected IEnumerator DelayedStart()
	{
		// Input is only hooked up after half a second, so a tap still held over from the scene
		// change cannot hit the bird at once.
		while(Time.timeSinceLevelLoad < .5f)
		{
			yield return null;
		} // end while
		
		// Until this assignment the sparrow has no handler, so taps before the delay are ignored.
		Sparrow.onInput = SparrowInput;
	}
		
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
	    // Return to appropriate level.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("HouseMap");
		}
	}
}
