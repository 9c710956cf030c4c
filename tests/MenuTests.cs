using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

/// <summary>The menus and screens.</summary>
public class MenuTests : Scene
{
	/// <summary>
	/// Sets each of the named fields that T declares to a new object of the same name and skips the
	/// rest, so both main menu types can share it; the Admob object serves the ad request that
	/// playButton makes.
	/// </summary>
	static dynamic Menu<T>(string hud, out AudioListenerScript sound) where T : MonoBehaviour, new()
	{
		sound = Sound(hud);
		Obj("Admob").AddComponent<GoogleMobileAdsDemoScript>();
		return Add<T>(Obj("Menu"), m =>
		{
			dynamic d = m;
			foreach (string f in new[] { "BG", "Loadingpanel", "ins", "cross", "playButtonSound", "rateUsButtonSound", "moreAppsButtonSound" })
				if (typeof(T).GetField(f) != null) typeof(T).GetField(f).SetValue(m, Obj(f));
		});
	}

	static void InstructionsAndStore(dynamic menu, AudioListenerScript sound)
	{
		Host.Frame();
		// The first frame starts bgMusic, and ins and cross start hidden.
		Assert.True(SourceOf(sound, "bgMusic").isPlaying);
		Assert.False(menu.ins.activeSelf || menu.cross.activeSelf);
		menu.InsButton();
		Assert.True(menu.ins.activeSelf && menu.cross.activeSelf);
		Assert.False(menu.playButtonSound.activeSelf || menu.rateUsButtonSound.activeSelf || menu.moreAppsButtonSound.activeSelf);
		menu.crossButtonup();
		Assert.False(menu.ins.activeSelf || menu.cross.activeSelf);
		Assert.True(menu.playButtonSound.activeSelf && menu.rateUsButtonSound.activeSelf && menu.moreAppsButtonSound.activeSelf);
		menu.moreappsCLickEvent();
		Assert.True(SourceOf(sound, "buttonClick").isPlaying);
		menu.moreAppsButton();
		// Single requires the store link to be the only URL opened so far.
		Assert.Contains("developer", Host.urlsOpened.Single());
	}

	[Fact]
	public void MainMenuPlaysMusicAndLoadsTheLionSceneThreeSecondsAfterPlay()
	{
		dynamic menu = Menu<MainMenuScript>("HUDCamera", out var sound);
		InstructionsAndStore(menu, sound);
		Assert.True(menu.BG.activeSelf);
		Assert.False(menu.Loadingpanel.activeSelf);
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
		menu.rateButton();
		// Last is used because the store link was opened first.
		Assert.Contains("details", Host.urlsOpened.Last());

		menu.playButton();
		Assert.Equal(1, GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().adsAsked);
		Assert.False(menu.BG.activeSelf);
		Assert.True(menu.Loadingpanel.activeSelf);
		// With 2.9 s gone nothing has been loaded, and by 4.9 s Lion_Scene has been asked for, so
		// the load falls in between.
		Host.Run(2.9f);
		Assert.Empty(Host.levelsAsked);
		Host.Run(2f);
		Assert.Equal(new object[] { "Lion_Scene" }, Host.levelsAsked);
	}

	[Fact]
	public void MainMenu2LoadsTheAnimalSelection()
	{
		dynamic menu = Menu<MainMenuScript2>("HUDCamera2", out var sound);
		InstructionsAndStore(menu, sound);
		menu.playButton();
		// MainMenuScript2's play button asks for animalselection at once, with no wait.
		Assert.Equal(new object[] { "animalselection" }, Host.levelsAsked);
	}

	[Fact]
	public void SelectionCyclesTheAnimalsAndLoadsTheChosenOnesScene()
	{
		AudioListenerScript sound = Sound();
		Camera cam = HudCamera();
		var admob = Obj("Admob").AddComponent<GoogleMobileAdsDemoScript>();
		GameObject tiger = Obj("tiger"), lion = Obj("lion");
		tiger.AddComponent<Animation>().AddClip("run", 1, true);
		var sel = Add<SelectionClickListeners>(Obj("Selection"), s =>
		{
			s.loadingpane = Obj("loading"); s.help = Obj("help"); s.tiger = tiger; s.lion = lion;
			s.pos = Obj("pos").transform;
			s.MainMenu = Button<DialogButton>("MainMenu", -6).gameObject;
			s.Select = Button<DialogButton>("Select", -2).gameObject;
			s.ArrowForward = Button<DialogButton>("ArrowForward", 2).gameObject;
			s.ArrowBackward = Button<DialogButton>("ArrowBackward", 6).gameObject;
		});
		sel.pos.position = new Vector3(0, 0, 20);
		Host.Run(1);
		// After one second TigerID is 1 and the lion is shown; with pos at z 20, the lion stands
		// at z 5.
		Assert.Equal(1, StaticVariables.TigerID);
		Assert.True(lion.activeSelf && !tiger.activeSelf);
		Assert.Equal(5, lion.transform.position.z, 1);

		Click(sel.ArrowForward, cam);
		Assert.True(SourceOf(sound, "buttonClick").isPlaying);
		// Forward moves TigerID from 1 to 2, shows the tiger and puts the lion back at z 0; a
		// second forward goes back to 1, and backward goes to 2 again.
		Assert.Equal(2, StaticVariables.TigerID);
		Assert.True(tiger.activeSelf && !lion.activeSelf);
		Assert.Equal(0, lion.transform.position.z, 3);
		Click(sel.ArrowForward, cam);
		Assert.Equal(1, StaticVariables.TigerID);
		Click(sel.ArrowBackward, cam);
		Assert.Equal(2, StaticVariables.TigerID);

		Click(sel.MainMenu, cam);
		// MainMenu sets ChartBoastPart to 1 before asking for mainmenu.
		Assert.Equal(1, PlayerPrefs.GetInt("ChartBoastPart"));
		Assert.Equal("mainmenu", Host.levelsAsked.Single());

		Click(sel.Select, cam);
		// After Select no interstitial is cached and help replaces the four buttons; showhelpbtn
		// then shows loading, asks for one ad and loads scene, with lvl_check naming the tiger
		// chosen as ID 2.
		Assert.False(Chartboost.hasInterstitial(CBLocation.Default));
		Assert.True(sel.help.activeSelf);
		Assert.False(sel.MainMenu.activeSelf || sel.Select.activeSelf || sel.ArrowForward.activeSelf || sel.ArrowBackward.activeSelf);
		sel.showhelpbtn();
		Assert.True(sel.loadingpane.activeSelf);
		Assert.Equal(1, admob.adsAsked);
		Assert.Equal("scene", Host.levelsAsked.Last());
		Assert.Equal("tiger", SelectionClickListeners.lvl_check);
	}

	[Fact]
	public void PauseMenuResumesRestartsAndLeaves()
	{
		Sound();
		Camera cam = HudCamera();
		var pause = Add<PauseMenuButtons>(Obj("Pause"), p =>
		{
			p.PauseObj = Obj("PauseObj"); p.Controls = Obj("Controls");
			p.MainMenuButton = Button<DialogButton>("Main", -4).gameObject;
			p.restart = Button<DialogButton>("Restart", 0).gameObject;
			p.resume = Button<DialogButton>("Resume", 4).gameObject;
		});
		// Restart asks to reload this index, recorded as the int 3 rather than a name.
		Application.loadedLevel = 3;
		Host.Frame();
		// The paused state is set by hand before resume is clicked.
		Time.timeScale = 0;
		StaticVariables.game_Pause = true;
		pause.Controls.SetActive(false);
		Click(pause.resume, cam);
		Assert.Equal(1, Time.timeScale);
		Assert.False(StaticVariables.game_Pause || pause.PauseObj.activeSelf);
		Assert.True(pause.Controls.activeSelf);

		// Restart and the main menu button both zero the score.
		StaticVariables.score = 40;
		Click(pause.restart, cam);
		Assert.Equal(0, StaticVariables.score);
		Assert.Equal(3, Host.levelsAsked.Single());
		StaticVariables.score = 40;
		Click(pause.MainMenuButton, cam);
		Assert.Equal(0, StaticVariables.score);
		Assert.Equal(1, PlayerPrefs.GetInt("ChartBoastPart"));
		Assert.Equal("mainmenu", Host.levelsAsked.Last());
	}

	[Fact] public void GameoverMenuRestartsAndLeaves() { GameoverMenu<GameoverMenuButtons>("HUDCamera"); }
	[Fact] public void GameoverMenu2RestartsAndLeaves() { GameoverMenu<GameoverMenuButtons2>("HUDCamera2"); }

	static void GameoverMenu<T>(string hud) where T : MonoBehaviour, new()
	{
		Sound(hud);
		Camera cam = HudCamera();
		dynamic menu = Add<T>(Obj("Gameover"), m =>
		{
			dynamic d = m;
			d.PauseObj = Obj("PauseObj"); d.Controls = Obj("Controls");
			d.MainMenuButton = Button<DialogButton>("Main", -4).gameObject;
			d.restart = Button<DialogButton>("Restart", 4).gameObject;
		});
		// Restart reloads loadedLevel 2, and both buttons set timeScale back to 1 after it was
		// zeroed.
		Application.loadedLevel = 2;
		Host.Frame();
		Time.timeScale = 0;
		Click(menu.restart, cam);
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu.PauseObj.activeSelf || menu.Controls.activeSelf);
		Assert.Equal(2, Host.levelsAsked.Single());
		Time.timeScale = 0;
		Click(menu.MainMenuButton, cam);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("ChartBoastPart"));
		Assert.Equal("mainmenu", Host.levelsAsked.Last());
	}

	[Fact]
	public void QuestOkLoadsTheRunAndCancelBringsTheQuestBack()
	{
		GameObject quest = Obj("Quest");
		Obj("ok"); Obj("cancel");
		var q = Add<questscript>(Obj("QuestPanel"), s => s.loading = Obj("loading"));
		Host.Frame();
		// Cancel hides Quest, which comes back between 29.5 and 30.5 s later.
		q.cancel_check();
		Assert.False(quest.activeSelf);
		Host.Run(29.5f);
		Assert.False(quest.activeSelf);
		Host.Run(1);
		Assert.True(quest.activeSelf);

		// OK shows loading, and the run scene is asked for between 2.9 and 3.1 s after it.
		q.ok_check();
		Assert.True(q.loading.activeSelf);
		Host.Run(2.9f);
		Assert.Empty(Host.levelsAsked);
		Host.Run(.2f);
		Assert.Equal("infinite run scene", Host.levelsAsked.Single());
	}

	[Fact]
	public void CameraSwitchAlternates()
	{
		var c = Obj("switch").AddComponent<changeCamera1>();
		c.maincam = Obj("main"); c.cam2 = Obj("cam2");
		c.onClick();
		// Each onClick swaps which of the two camera objects is active.
		Assert.True(c.cam2.activeSelf && !c.maincam.activeSelf);
		c.onClick();
		Assert.True(c.maincam.activeSelf && !c.cam2.activeSelf);
	}

	[Fact]
	public void UtilsMapTheDesignLayoutToTheScreen()
	{
		Screen.width = 1920; Screen.height = 1080;
		// At 1920 × 1080, x 400 maps to 960 (×2.4) and y 240 maps to 540 (×2.25); percX and percY
		// agree with getX and getY.
		Assert.Equal(960, Utils.getX(400), 3);
		Assert.Equal(540, Utils.getY(240), 3);
		Assert.Equal(Utils.getX(123), Utils.percX(123), 3);
		Assert.Equal(Utils.getY(77), Utils.percY(77), 3);
		Assert.Equal(1.0667f, Utils.getVector3(new Vector3(1, 2, 3)).x, 3);
		Transform t = Obj("o").transform;
		t.localScale = new Vector3(1, 1, 1);
		t.localPosition = new Vector3(3, 2, 0);
		// 1.1852 is the same scale factor the buttons get, and the x position 3 becomes 3.5556.
		Assert.Equal(1.1852f, Utils.getMultiObjectX(t), 3);
		Assert.Equal(2.6667f, Utils.getMultiObjectY(t), 3);
		Assert.Equal(3.5556f, Utils.getMultiObjPosX(3), 3);
		Utils.makeMultiresObject(t);
		Assert.Equal(1.1852f, t.localScale.x, 3);
		// makeMultiresObject changes the x scale and the x position but leaves the y scale at 1.
		Assert.Equal(1, t.localScale.y);
		Assert.Equal(3.5556f, t.localPosition.x, 3);
		Assert.True(Utils.isInternetConnected());
		// NotReachable turns the connection check false.
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(Utils.isInternetConnected());
		Host.keysHeld.Add(KeyCode.Escape);
		Host.Frame();
		// Escape held for a frame counts as the back key.
		Assert.True(new Utils().isBackKeyPressed());

		StaticVariables.mHealth = 3; StaticVariables.NoofAnimalsDied = 4; StaticVariables.game_Pause = true; StaticVariables.TigerAttack = true;
		StaticVariables.score = 9;
		// resetValues restores health to 1000, zeroes the deaths and clears both flags, but keeps
		// the score.
		StaticVariables.resetValues();
		Assert.Equal(1000, StaticVariables.mHealth);
		Assert.Equal(0, StaticVariables.NoofAnimalsDied);
		Assert.False(StaticVariables.game_Pause || StaticVariables.TigerAttack);
		Assert.Equal(9, StaticVariables.score);
	}
}
