using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs in edit mode too, but clips load and volume applies only while playing.
/// </summary>
[ExecuteInEditMode]
public class OTSounds : MonoBehaviour
{
	public bool mute;
	private static OTSounds _instance;
	public static OTSounds instance { get { return _instance; } }
	public OTSoundClip[] soundClips;											// list of sound clips to make available by name
	public float volume = 1.0f;													// master volume control for all sounds: values 0 to 1
	public Dictionary<string, OTSoundClip> lookup = new Dictionary<string, OTSoundClip>();	// lookup dictionary of soundclips by name, populated during Awake
	
	public List<OTSound> sounds = new List<OTSound>();							// list of sounds that should be animated

	// Setup dictionary lookup and preload any url sounds
	void Awake()
	{
		// Assigned in edit mode as well, so instance is the manager that woke most recently.
		_instance = this;
		// load and build dictionary lookup
		if(Application.isPlaying && soundClips != null)
		{			
			for(int i=0;i<soundClips.Length;i++)
			{
				soundClips[i].Load();
				// Names are compared in lower case; with duplicates the first clip wins, and later
				// ones still load but can't be found by name.
				if(!lookup.ContainsKey(soundClips[i].name.ToLower()))
				{
					lookup.Add(soundClips[i].name.ToLower(), soundClips[i]);
				}
			}
		}
	}
	
	// clamp values and update system volume, update sounds, monitor completion
	void Update () 
	{
		// Clamped to 0..1 so the listener never gets an out-of-range volume; mute overrides it
		// with 0.
		if(volume < 0.0f) volume = 0.0f;
		if(volume > 1.0f) volume = 1.0f;
		
		if(Application.isPlaying)
		{
			float vol = mute ? 0.0f : volume;
			if(vol != AudioListener.volume)
			{
				AudioListener.volume = vol;
			}
		}

		// Send delta time to any moving sounds
		for(int i=0;i<sounds.Count;)
		{
			OTSound s = sounds[i];
			// Sounds not yet ready are skipped and keep tick at 0, so the one-frame wait starts
			// only once they are ready.
			if(!s.ready)
			{
				i++;
				continue;
			}
			
			// Wait a tick for sound to load and receive initialise messages
			if(s.tick == 0)
			{
				s.tick++;
				i++;
			}
			else
			{
				// play once
				if(s.tick == 1 && !s._boolMessage(OTSound.MessageType.HasDelay))
				{
					s._boolMessage(OTSound.MessageType.Play);
				}
				s.tick++;						

				if(s._boolMessage(OTSound.MessageType.HasDelay))
				{
					// wait until the delay has passed
					s._boolMessage(OTSound.MessageType.Wait, Time.deltaTime);
					// Play as soon as the wait has used up the remaining delay.
					if(!s._boolMessage(OTSound.MessageType.HasDelay))
					{
						s._boolMessage(OTSound.MessageType.Play);
					}
				}
				else
				{
					// send playing message if it has been triggered
					s._boolMessage(OTSound.MessageType.Playing, Time.deltaTime);
					
					// monitor when it finishes or expires
					if(!s.isPlaying)
					{
						// A finished sound that doesn't repeat is destroyed; a repeating one stays
						// in the list.
						if(!s._boolMessage(OTSound.MessageType.Repeat))
						{
							// delete from list
							s._boolMessage(OTSound.MessageType.Destroy);
							continue;
						}
					}
					else if(s._boolMessage(OTSound.MessageType.Expired))
					{
						s._boolMessage(OTSound.MessageType.Destroy);
						continue;						
					}
				}
				
				i++;
			}
		}
	}
	
}

// named clip - links a name to a named or preloaded soundclip
[System.Serializable]
public class OTSoundClip
{
	public string name;											// display name	
	public AudioClip clip;										// either preloaded asset reference or loaded at runtime
	public string url = string.Empty;							// web URL to load
	
	/// <summary>
	/// Clips with no url always count as ready; url clips must wait for the download.
	/// </summary>
	public bool ready {get {return (url == string.Empty ? true : clip.isReadyToPlay);}}
	
	public void Load()
	{
		if(url != string.Empty)
		{
			WWW t = new WWW(url);
			// Requests a 2D, streamed clip.
			clip = t.GetAudioClip(false, true);			// preload
		}
	}
}
