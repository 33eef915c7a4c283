/*
 * Checks, by loading levels with Play.Load and waiting with Host.Wait, that level animations keep
 * to their curves and that the main menu's sound manager sets the audio listener, finds clips by
 * name, and plays and drops queued sounds.
 */
using UnityEngine;
using Xunit;

public class AnimationSoundTests
{
	[Fact]
	public void AnimationsFollowTheirCurvesOverTheLevelsTime()
	{
		Play.Load("ErrolsHome");
		Host.Wait(0.4f);
		Assert.Equal(5f, Host.Find("MapArrow").transform.position.y, 1);
		Play.Load("MainMenu");
		Host.Wait(0.9f);
		// The last argument of Assert.Equal is the number of decimal places compared: two for this
		// alpha, none for the positions below.
		Assert.Equal(0.75f, Play.Get<OTSprite>("Light").alpha, 2);
		Host.Wait(1f);
		Assert.Equal(200f, Play.Get<OTSprite>("Character").position.x, 0);
		Host.Wait(7f);
		Assert.Equal(0f, Play.Get<OTSprite>("Character").position.x, 0);
	}

	[Fact]
	public void TheSoundManagersVolumeReachesTheListener()
	{
		Play.Load("MainMenu");
		OTSounds sounds = Play.Get<OTSounds>("Sounds");
		sounds.volume = 2;
		Host.Wait(0.1f);
		Assert.Equal(1f, AudioListener.volume);
		sounds.volume = 0.4f;
		Host.Wait(0.1f);
		Assert.Equal(0.4f, AudioListener.volume);
		sounds.mute = true;
		Host.Wait(0.1f);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void ClipsAreFoundByLowerCaseNameTheFirstWinning()
	{
		Play.Load("MainMenu");
		Assert.Equal(2, OTSounds.instance.lookup.Count);
		Assert.Equal(1f, OTSounds.instance.lookup["music"].clip.length);
		Assert.True(OTSounds.instance.lookup.ContainsKey("click"));
	}

	[Fact]
	public void QueuedSoundsPlayAfterTheirDelayAndLeaveWhenDoneOrExpired()
	{
		Play.Load("MainMenu");
		// The upper-case name should still find the "music" clip, whose length is 1. With a delay
		// of 0.25 it starts between 0.2 and 0.4 and ends at 0.25 + 1 = 1.25, so it is listed at
		// 0.9 and gone by 1.5.
		OTSound music = new OTSound("MUSIC");
		music.delay = 0.25f;
		Host.Wait(0.2f);
		Assert.False(music.isPlaying);
		Host.Wait(0.2f);
		Assert.True(music.isPlaying);
		Host.Wait(0.5f);
		Assert.Contains(music, OTSounds.instance.sounds);
		Host.Wait(0.6f);
		Assert.DoesNotContain(music, OTSounds.instance.sounds);

		OTSound cut = new OTSound("Music");
		cut.duration = 0.3f;
		Host.Wait(0.5f);
		Assert.DoesNotContain(cut, OTSounds.instance.sounds);
	}
}
