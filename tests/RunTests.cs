/*
 * Drives the run scene's behaviours through a simulated host: each test builds named game objects,
 * advances time with Host.Run or Host.Frame, and fires collisions, triggers and renders. It then
 * checks positions, active flags, audio, saved preferences and the levels asked for. Static
 * switches such as horseBehaviour.e1, horseBehaviour2.a, AttackButtonScript.tiger and
 * StaticVariables.soundsEnabled are set before the components are created, because the asserts
 * show them being read from the first frame. Each delayed level load is bracketed by running just
 * short of the delay, asserting no level was asked, then running a little past it.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The run scene, the horse chase, coins, fence and end rock, the failed run, water and scenery.</summary>
public class RunTests : Scene
{
	/// <summary>
	/// Builds the object tagged Player with a looping Lion_Run clip and a collider, so tests can
	/// hand that collider to the trigger and collision handlers as the runner.
	/// </summary>
	static GameObject Runner()
	{
		GameObject player = Obj("player", "Player");
		player.AddComponent<Animation>().AddClip("Lion_Run", 1, true);
		player.AddComponent<Collider>();
		return player;
	}

	[Fact]
	public void RunnerAdvancesDriftsAndSteersByTilt()
	{
		// Set before the run component exists: with e1 at Tiger1 the first frame shows tiger1 and
		// hides lion1, and with null it does the opposite, as the last block checks.
		horseBehaviour.e1 = "Tiger1";
		GameObject player = Runner();
		var music = Obj("music").AddComponent<AudioSource>();
		music.clip = Clip("run music", 5);
		var run = Obj("run").AddComponent<infiniterunwolf>();
		run.lion1 = Obj("lion1"); run.tiger1 = Obj("tiger1"); run.back1 = music;
		Host.Run(1);
		Assert.True(run.tiger1.activeSelf && !run.lion1.activeSelf);
		Assert.True(player.GetComponent<Animation>().IsPlaying("Lion_Run"));
		Assert.Equal(30, player.transform.position.z, 1);     // 30 units a second
		Host.Run(6);
		Assert.True(music.isPlaying && music.loop);
		// After runhorseup, one second carries the runner 50 units instead of the usual 30.
		run.runhorseup();
		float z = player.transform.position.z;
		Host.Run(1);
		Assert.Equal(z + 50, player.transform.position.z, 1);
		run.runhorsedown();
		Host.keysHeld.Add(KeyCode.D);                          // d drifts toward +x until s
		Host.Run(1);
		// Releasing d does not stop the drift, so two seconds of drift at 15 a second bring x to
		// 30.
		Host.keysHeld.Clear();
		Host.Run(1);
		Assert.Equal(30, player.transform.position.x, 0);   // 15 a second, from the frame after the press
		Host.keysHeld.Add(KeyCode.S);
		Host.Run(1);
		Host.keysHeld.Clear();
		// Holding s stops the drift; a then drifts toward -x, so one second takes 15 off the 30.
		Host.keysHeld.Add(KeyCode.A);
		Host.Run(1);
		Assert.Equal(30 - 15, player.transform.position.x, 0);
		Host.keysHeld.Add(KeyCode.S);
		// s is held for one frame so the a drift has stopped before the tilt is read.
		Host.Frame();
		Application.platform = RuntimePlatform.Android;       // on Android the tilt steers
		Host.acceleration = new Vector3(-.5f, 0, 0);
		float x = player.transform.position.x;
		Host.Run(1);
		Assert.Equal(x - 15, player.transform.position.x, 1);
		// A tilt of -0.5 moved the runner 15 units in a second, while 0.05 leaves x unchanged.
		Host.acceleration = new Vector3(.05f, 0, 0);
		Host.Run(1);
		Assert.Equal(x - 15, player.transform.position.x, 1);

		horseBehaviour.e1 = null;
		// A second run component shares the same music source; with e1 cleared, its first frame
		// shows lion1.
		var other = Obj("run2").AddComponent<infiniterunwolf>();
		other.lion1 = Obj("lion1"); other.tiger1 = Obj("tiger1"); other.back1 = music;
		Host.Frame();
		Assert.True(other.lion1.activeSelf && !other.tiger1.activeSelf);
	}

	[Fact] public void HorseChaseEndsInTheTigerScene() { HorseChase(null, "scene"); }
	[Fact] public void HorseChaseEndsInTheLionScene() { HorseChase("lion", "Lion_Scene"); }

	/// <summary>
	/// Shared body for both chase tests: a non-null a selects the lion branch, and e1 is Tiger1
	/// only for the tiger branch, so exactly one of killtiger and killlion is still found after the
	/// kill.
	/// </summary>
	static void HorseChase(string a, string level)
	{
		horseBehaviour2.a = a;
		horseBehaviour.e1 = a == null ? "Tiger1" : null;
		GameObject player = Runner();
		GameObject horse = Obj("Horse", "Horse");
		horse.AddComponent<Animation>().AddClip("horse_trot", 1, true);
		foreach (string n in new[] { "killtiger", "killlion", "killcam" }) Obj(n);
		var dying = Obj("killhorse").AddComponent<Animation>();
		dying.AddClip("death", 2);
		var chase = horse.AddComponent<horserun>();
		chase.questcomplete = Obj("questcomplete");
		Host.Run(1);
		Assert.Equal(35, horse.transform.position.z, 1);      // trots forward
		Assert.False(dying.gameObject.activeSelf);

		// A collision with anything but the runner leaves the death animation hidden; only the
		// player's collider ends the chase.
		Host.Collide(horse, Obj("rock").AddComponent<Collider>());
		Host.Frame();
		Assert.False(dying.gameObject.activeSelf);
		Host.Collide(horse, player.GetComponent<Collider>());
		Host.Frame();
		Assert.True(dying.gameObject.activeSelf && dying.IsPlaying("death"));
		Assert.Equal(.25f, dying["death"].speed);
		Assert.True(GameObject.Find("killcam") && chase.questcomplete.activeSelf);
		Assert.Equal(a == null, GameObject.Find("killtiger") != null);
		Assert.Equal(a != null, GameObject.Find("killlion") != null);
		// After the kill the horse stays put, and the death clip at speed 0.25 has run a quarter
		// of the elapsed time: (2.9 + 1/60) / 4 ≈ 0.73 seconds.
		float stopped = horse.transform.position.z;
		Host.Run(2.9f);
		Assert.Equal(stopped, horse.transform.position.z);
		Assert.Equal((2.9f + 1 / 60f) / 4, dying["death"].time, 2); // played every frame, the death goes on at a quarter of the time
		Assert.Empty(Host.levelsAsked);
		// The level is asked between 2.9 and 3.1 seconds after the kill; only the tiger branch
		// leaves horserun.s1 at "ok".
		Host.Run(.2f);
		Assert.Equal(level, Host.levelsAsked.First());
		Assert.Equal(a == null ? "ok" : null, horserun.s1);
	}

	[Fact]
	public void CoinsAddUpUnderHello()
	{
		// The coin total is kept in the hello preference and shown on the hello label, starting at
		// 4.
		PlayerPrefs.SetInt("hello", 4);
		Text label = Obj("hello").AddComponent<Text>();
		var coins = Enumerable.Range(0, 2).Select(i => { var c = Obj("coin" + i).AddComponent<coincollider>(); c.coin = c.gameObject; return c; }).ToArray();
		Host.Frame();
		Assert.Equal("4", label.text);
		// The Deer collider is ignored; each coin the runner touches adds one and is deactivated,
		// bringing the total to 6.
		Host.Trigger(coins[0].gameObject, "OnTriggerEnter", Obj("Deer").AddComponent<Collider>());
		Host.Trigger(coins[0].gameObject, "OnTriggerEnter", Runner().GetComponent<Collider>());
		Host.Trigger(coins[1].gameObject, "OnTriggerEnter", GameObject.Find("player").GetComponent<Collider>());
		Host.Frame();
		Assert.Equal(6, PlayerPrefs.GetInt("hello"));
		Assert.False(coins[0].gameObject.activeSelf || coins[1].gameObject.activeSelf);
		// A new coin is created before the label is read again, which then shows the saved 6.
		var left = Obj("coin2").AddComponent<coincollider>();
		left.coin = left.gameObject;
		Host.Frame();
		Assert.Equal("6", label.text);
	}

	[Fact]
	public void FenceCrashDestroysTheRunnerAndReloads()
	{
		var admob = Obj("Admob").AddComponent<GoogleMobileAdsDemoScript>();
		var crash = Obj("audi").AddComponent<AudioSource>();
		crash.clip = Clip("crash");
		GameObject player = Runner();
		var fence = Obj("fence").AddComponent<fencecollider>();
		fence.img = Obj("img"); fence.deadcam = Obj("deadcam"); fence.player = player;
		fence.img.SetActive(false); fence.deadcam.SetActive(false);
		Host.Frame();
		Host.Trigger(fence.gameObject, "OnTriggerEnter", player.GetComponent<Collider>());
		Host.Frame();
		// Hitting the fence asks the Admob component for one ad, plays the crash, shows img and
		// deadcam, and destroys the runner; Assert.False(player) relies on Unity's
		// destroyed-object comparison.
		Assert.Equal(1, admob.adsAsked);
		Assert.True(crash.isPlaying && fence.img.activeSelf && fence.deadcam.activeSelf);
		Assert.False(player);
		// Level 2 is asked by number between 2.8 and 3.1 seconds after the crash.
		Host.Run(2.8f);
		Assert.Empty(Host.levelsAsked);
		Host.Run(.3f);
		Assert.Equal(2, Host.levelsAsked.Single());
	}

	[Fact] public void EndRockShowsACachedInterstitialAndLoads2() { EndRock(true); }
	[Fact] public void EndRockWithoutAnInterstitialStillLoads2() { EndRock(false); }

	/// <summary>
	/// With or without a cached interstitial, hitting the rock leaves none cached, shows image and
	/// deadcam, destroys the runner and asks for level "2" by name about a second later.
	/// </summary>
	static void EndRock(bool cached)
	{
		if (cached) Chartboost.cacheInterstitial(CBLocation.Default);
		GameObject player = Runner();
		var rock = Obj("rock").AddComponent<endRockcollider>();
		rock.image = Obj("image"); rock.deadcam = Obj("deadcam");
		rock.image.SetActive(false); rock.deadcam.SetActive(false);
		Host.Frame();
		Host.Trigger(rock.gameObject, "OnTriggerEnter", player.GetComponent<Collider>());
		Host.Frame();
		Assert.False(Chartboost.hasInterstitial(CBLocation.Default));
		Assert.True(rock.image.activeSelf && rock.deadcam.activeSelf);
		Assert.False(player);
		Host.Run(.9f);
		Assert.Empty(Host.levelsAsked);
		Host.Run(.2f);
		Assert.Equal("2", Host.levelsAsked.Single());
	}

	[Theory]
	[InlineData(true, 2)]
	[InlineData(false, 4)]
	public void FailedRunShowsThePictureThenReloadsTheAnimalsLevel(bool tiger, int level)
	{
		// The two flags are always opposite: the tiger case asks level 2 and the lion case level
		// 4.
		AttackButtonScript.tiger = tiger;
		AttackButtonScript2.lion = !tiger;
		var cancel = Obj("cancel").AddComponent<cancelinfinite>();
		cancel.failedpic = Obj("failed");
		cancel.failedpic.SetActive(false);
		// check shows failedpic at once, then after about three seconds hides it and asks the
		// level.
		cancel.check();
		Assert.True(cancel.failedpic.activeSelf);
		Host.Run(2.9f);
		Assert.Empty(Host.levelsAsked);
		Host.Run(.2f);
		Assert.False(cancel.failedpic.activeSelf);
		Assert.Equal(level, Host.levelsAsked.Single());
	}

	[Fact]
	public void WaterCountsDownFromThirtyAndResetsOnLeaving()
	{
		var splash = Obj("splash").AddComponent<AudioSource>();
		splash.clip = Clip("splash");
		var water = Obj("water").AddComponent<WaterCollisionHandler>();
		water.textt = Obj("timer"); water.t1 = Obj("t1").AddComponent<Text>(); water.waterSplash = splash.gameObject;
		Collider player = Runner().GetComponent<Collider>();
		Host.Frame();
		Assert.False(water.textt.activeSelf);
		Host.Trigger(water.gameObject, "OnTriggerEnter", player);
		Assert.True(water.textt.activeSelf && splash.isPlaying);
		// With 19.6 seconds left, t1 shows 20.
		Host.Run(10.4f);
		Assert.Equal("20", water.t1.text);
		// Leaving the water hides the timer and resets t1 to 30.
		Host.Trigger(water.gameObject, "OnTriggerExit", player);
		Host.Frame();
		Assert.False(water.textt.activeSelf);
		Assert.Equal("30", water.t1.text);

		StaticVariables.soundsEnabled = false;                 // no splash with sounds off
		splash.Stop();
		Host.Trigger(water.gameObject, "OnTriggerEnter", player);
		Assert.False(splash.isPlaying);
		// Staying in the water for the full thirty seconds asks for scene; 29.9 seconds is not
		// enough.
		Host.Run(29.9f);
		Assert.Empty(Host.levelsAsked);
		Host.Run(.2f);
		Assert.Equal("scene", Host.levelsAsked.First());

		GameObject surface = Obj("surface");                   // each rendered tile goes to its parent's reflection and water
		var reflection = surface.AddComponent<PlanarReflection>();
		var waterBase = surface.AddComponent<WaterBase>();
		GameObject tile = Obj("tile");
		tile.transform.parent = surface.transform;
		tile.AddComponent<Renderer>();
		tile.AddComponent<WaterTile>();
		Camera cam = Obj("cam").AddComponent<Camera>();
		Host.Frame();
		// Rendering cam passes the tile's transform to the parent's PlanarReflection, together
		// with the camera, and to the parent's WaterBase.
		Host.Render(cam);
		Assert.Same(tile.transform, reflection.tile);
		Assert.Same(cam, reflection.renderingCamera);
		Assert.Same(tile.transform, waterBase.tile);
	}

	[Fact]
	public void SceneryScrollsAndKeepsTheRadarOn()
	{
		var scroll = Obj("sky").AddComponent<offset1>();
		scroll.gameObject.AddComponent<Renderer>();
		GameObject player = Obj("player");
		var radar = player.AddComponent<RadarSystem>();
		Obj("m1").AddComponent<main_scripts_elribex>().player = player;
		Obj("m2").AddComponent<main_scripts_elribex2>().player = player;
		// Two seconds move the sky texture's x offset to 2, one unit a second.
		Host.Run(2);
		Assert.Equal(2, scroll.GetComponent<Renderer>().material.mainTextureOffset.x, 2);
		// A RadarSystem disabled on the player is enabled again by the next frame.
		radar.enabled = false;
		Host.Frame();
		Assert.True(radar.enabled);
	}
}
