/*
 * Checks the splash, the sound-effect player and screen logging on their own. Each test resets
 * Play, builds only the objects it needs and reads the results from audio sources, PlayerPrefs,
 * the scene and Host.
 */
using UnityEngine;
using Xunit;

/// <summary>The splash, sound effects and screen logging.</summary>
public class StartTests
{
	public StartTests() { Play.Reset(); }

	static GameObject Splash()
	{
		// BackgroundMusic carries DontDestroy; after the title is requested it is still found,
		// while Splash is gone.
		var music = Play.Obj("BackgroundMusic", null, 0, 0, typeof(AudioSource), typeof(DontDestroy));
		var splash = Play.Obj("Splash", null, 0, 0, typeof(SplashManager)).GetComponent<SplashManager>();
		splash.BackGroundMusic = music;
		splash.BG1 = new AudioClip { name = "BG1" };
		splash.BG2 = new AudioClip { name = "BG2" };
		return music;
	}

	[Fact]
	public void SplashPlaysMusicThenAsksForTheTitleAtThreeAndAHalfSeconds()
	{
		GameObject music = Splash();
		bool built = false;
		// The callback lets the test see that scene 1 was built when it was requested.
		Host.RegisterScene("SplashScreen", 1, () => built = true);
		Host.Frame();
		AudioSource source = music.GetComponent<AudioSource>();
		Assert.True(source.isPlaying);
		Assert.Contains(source.clip.name, new[] { "BG1", "BG2" });

		// Nothing is requested through 3.48 s, and the next frame requests scene 1.
		Host.Run(3.48f);
		Assert.Null(Host.LevelRequested);
		Host.Frame();
		Assert.Equal(1, Host.LevelRequested);
		Assert.True(built);
		Assert.Same(music, GameObject.Find("BackgroundMusic"));
		Assert.Null(GameObject.Find("Splash"));
	}

	[Fact]
	public void SplashWithMusicOffPausesIt()
	{
		// A Music value of 1 means off, so the music already playing is paused on the first frame.
		PlayerPrefs.SetInt("Music", 1);
		GameObject music = Splash();
		music.GetComponent<AudioSource>().Play();
		Host.Frame();
		Assert.False(music.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void EffectPlaysItsClipAfterTheDelayOnlyWhileSoundIsOn()
	{
		PlayEffects effects = Play.SoundEffects();
		AudioSource source = effects.GetComponent<AudioSource>();
		// Clip 12, delayed 0.5 s, is not heard at 0.48 s and is the only one-shot at 0.52 s.
		effects.audioClipSound(12, 0.5f);
		Host.Run(0.48f);
		Assert.Empty(source.oneShots);
		Host.Run(0.04f);
		Assert.Equal("FrideDoorOpen", Assert.Single(source.oneShots).name);

		// A Sound value of 1 means off, so clip 14 adds no one-shot.
		PlayerPrefs.SetInt("Sound", 1);
		effects.audioClipSound(14, 0);
		Host.Run(0.1f);
		Assert.Single(source.oneShots);
	}

	[Fact]
	public void ScreensAreLoggedOnAndroidAndIPhoneOnly()
	{
		// On the default platform nothing is logged; only the Android and iPhone calls are
		// recorded.
		FlurryAnalyticsCheck.StartFlurry("Desktop");
		Application.platform = RuntimePlatform.Android;
		FlurryAnalyticsCheck.StartFlurry("Android");
		Application.platform = RuntimePlatform.IPhonePlayer;
		FlurryAnalyticsCheck.StartFlurry("IPhone");
		Assert.Equal(new[] { "Android", "IPhone" }, ConsoliAds.Instance.screens);
	}
}
