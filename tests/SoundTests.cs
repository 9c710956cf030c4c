using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>AudioListenerScript and AudioListenerScript2 build one source per clip and play them by code.</summary>
public class SoundTests : Scene
{
	[Fact] public void AudioListenerScriptPlaysByCode() { PlaysByCode<AudioListenerScript>(); }
	[Fact] public void AudioListenerScript2PlaysByCode() { PlaysByCode<AudioListenerScript2>(); }

	static void PlaysByCode<T>() where T : MonoBehaviour, new()
	{
		AudioClip bg = Clip("bg", 10), attack = Clip("attack"), click = Clip("click", .2f), run = Clip("run"), walk = Clip("walk"), crash = Clip("crash");
		GameObject hud = Obj("HUDCamera");
		dynamic sound = Add<T>(hud, s =>
		{
			dynamic d = s;
			d.bgMusic = bg; d.tigerAttackClip = attack; d.buttonClick = click; d.runningSound = run; d.runClip = walk; d.crashClip = crash;
		});
		AudioSource Source(AudioClip c) => hud.components.OfType<AudioSource>().Single(s => s.clip == c);
		Assert.Equal(20, hud.components.OfType<AudioSource>().Count());
		Assert.True(Source(bg).loop);

		sound.playMusic(-1);
		Assert.True(Source(bg).isPlaying);

		sound.playMusic(9);                      // guarded: a second call leaves the clip running on
		Host.Run(.5f);
		sound.playMusic(9);
		Host.Run(.6f);
		Assert.False(Source(crash).isPlaying);
		sound.playMusic(111);                    // unguarded: a second call restarts the clip
		Host.Run(.5f);
		sound.playMusic(111);
		Host.Run(.6f);
		Assert.True(Source(attack).isPlaying);

		sound.playMusic(7);
		sound.stopWalkingSound();
		Assert.False(Source(walk).isPlaying);

		sound.playMusic(-2);                     // -2 stops the music only while sounds are off
		Assert.True(Source(bg).isPlaying);
		sound.playMusic(100);
		Assert.True(Source(run).isPlaying);
		StaticVariables.soundsEnabled = false;
		sound.playMusic(-100);                   // -100 stops the running loop even with sounds off
		Assert.False(Source(run).isPlaying);
		sound.playMusic(-2);
		Assert.False(Source(bg).isPlaying);
		sound.playButtonClickSound();
		Assert.False(Source(click).isPlaying);
		StaticVariables.soundsEnabled = true;
		sound.playButtonClickSound();
		Assert.True(Source(click).isPlaying);
	}
}
