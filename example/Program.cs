// The host's part for the first scene: builds the splash as Unity would load it, runs game time
// and prints which clip plays and which scene the game asks for next. No purchase flag is set.
using System;
using UnityEngine;

class Program
{
	static void Main()
	{
		Host.Reset();
		var music = new GameObject("BackgroundMusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<DontDestroy>();
		var splash = new GameObject("SplashManager").AddComponent<SplashManager>();
		splash.BackGroundMusic = music;
		splash.BG1 = new AudioClip { name = "BG1" };
		splash.BG2 = new AudioClip { name = "BG2" };

		Host.Run(4f);
		AudioSource source = music.GetComponent<AudioSource>();
		Console.WriteLine("Playing: " + (source.isPlaying ? source.clip.name : "nothing"));
		Console.WriteLine("Next scene asked for: " + Host.LevelRequested);
	}
}
