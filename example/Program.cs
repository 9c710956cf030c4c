// The start: builds the main menu scene as the scripts read it, runs its frames through the
// engine stand-in, presses Play as the menu's button would and waits for the level it asks for.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static int Main()
	{
		var hud = new GameObject("HUDCamera");
		hud.SetActive(false);
		var sound = hud.AddComponent<AudioListenerScript>();
		sound.bgMusic = new AudioClip("menu music", 60);
		sound.buttonClick = new AudioClip("click", 0.2f);
		hud.SetActive(true);
		var ads = new GameObject("Admob").AddComponent<GoogleMobileAdsDemoScript>();

		var menu = new GameObject("MainMenu").AddComponent<MainMenuScript>();
		menu.BG = new GameObject("BG");
		menu.Loadingpanel = new GameObject("Loadingpanel");
		menu.ins = new GameObject("ins");
		menu.cross = new GameObject("cross");
		menu.playButtonSound = new GameObject("play");
		menu.rateUsButtonSound = new GameObject("rate");
		menu.moreAppsButtonSound = new GameObject("moreapps");

		Host.Frame();
		bool music = sound.GetComponent<AudioSource>().isPlaying;
		Console.WriteLine("Main menu shown; menu music playing: " + music);

		menu.playButton();
		Console.WriteLine("Play pressed; ads asked for: " + ads.adsAsked + "; loading panel shown: " + menu.Loadingpanel.activeSelf);
		float start = Time.time;
		while (Host.levelsAsked.Count == 0 && Time.time - start < 10) Host.Frame();
		if (Host.levelsAsked.Count == 0) return 1;
		Console.WriteLine("Level asked for: " + Host.levelsAsked.Single() + " after " + (Time.time - start).ToString("F1") + " s");
		return music ? 0 : 1;
	}
}
