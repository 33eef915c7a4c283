// Stand-in for the Orthello 2D framework's OTSound, written from what OTSounds calls: a named clip
// from OTSounds' list that waits out its delay, plays for the clip's length and then leaves the list.
using UnityEngine;

public class OTSound
{
	public enum MessageType { HasDelay, Play, Wait, Playing, Repeat, Destroy, Expired }

	public int tick;
	public float delay;
	// Seconds of playing after which the sound expires; 0 for never.
	public float duration;
	public bool repeat;

	OTSoundClip clip;
	float time;
	bool played;

	public OTSound(string name)
	{
		OTSounds.instance.lookup.TryGetValue(name.ToLower(), out clip);
		OTSounds.instance.sounds.Add(this);
	}

	public bool ready { get { return clip != null && clip.ready; } }
	public bool isPlaying { get { return played && clip.clip != null && time < clip.clip.length; } }

	public bool _boolMessage(MessageType message, float value = 0)
	{
		switch (message)
		{
		case MessageType.HasDelay:
			return delay > 0;
		case MessageType.Play:
			Debug.Log("OTSound play " + clip.name);
			played = true;
			time = 0;
			break;
		case MessageType.Wait:
			delay -= value;
			break;
		case MessageType.Playing:
			time += value;
			break;
		case MessageType.Repeat:
			if (repeat)
				time = 0;
			return repeat;
		case MessageType.Destroy:
			OTSounds.instance.sounds.Remove(this);
			break;
		case MessageType.Expired:
			return duration > 0 && time >= duration;
		}
		return true;
	}
}
