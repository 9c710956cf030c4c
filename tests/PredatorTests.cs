/*
 * Checks the animal fight scripts by running Host frames and reading what they change: the
 * player's health slider, the animal's own bar, the saved level, the cameras and the panels. Arena
 * builds the player's side of a scene, and Beast places one animal at the origin. Fight then moves
 * the player through distance bands along +z and delivers trigger messages and attack clips. Each
 * test passes its animal's numbers: clip names, band distances, bite size, hit sizes, level
 * threshold and growth. HealthBar and Crocodile check the health bar managers and the crocodile
 * scripts in the same frame-by-frame way.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>The player's health bar, the elephant, the wolf, the big cats and the crocodile.</summary>
public class PredatorTests : Scene
{
	/// <summary>
	/// Clip names given to the player's Animation through Player, including the attack clips that
	/// Fight plays ("Take 001", "Lion_Attack_Start") and the crocodile's "attackNail".
	/// </summary>
	static readonly string[] PlayerClips = { "idle", "walk", "run2", "Take 001", "Lion_Idle", "Lion_Attack_Start", "attackNail", "attack" };
	/// <summary>
	/// Names handed to Fill for each health bar manager on "red".
	/// </summary>
	static readonly string[] EnemyClips = { "attack", "Attack", "Take 001", "Lion_Attack_Start", "getHit", "horse_kick", "idle", "Lion_Idle" };

	/// <summary>The player's side of a fight scene: sound, the "Slider" health bar, the joystick and "red" with its health bar manager, whose enemy field named role is the animal.</summary>
	static GameObject Arena<TBar, TStick>(string hud, string stick, string role, Func<GameObject> enemy) where TBar : MonoBehaviour, new() where TStick : MonoBehaviour, new()
	{
		Sound("HUDCamera");                                    // the joysticks' sound object, in both scenes
		// The second sound object is made only when the scene's HUD has another name, so
		// "HUDCamera" exists once and GameObject.Find, which returns the first active match, has
		// no ambiguity.
		if (hud != "HUDCamera") Sound(hud);
		Stamina();
		// 1 is a full bar; Slider keeps its value within 0..1.
		Obj("Slider").AddComponent<Slider>().value = 1;
		GameObject player = Player(PlayerClips);
		// The `?.` skips the setup when the stick's type has no runButton field.
		Knob<TStick>(player, j => typeof(TStick).GetField("runButton")?.SetValue(j, Obj("run")), stick);
		// The animal is built after Player, because the tests' lambdas look the player up with
		// GameObject.Find("Player").
		GameObject beast = enemy();
		Add<TBar>(Obj("red"), m =>
		{
			((dynamic)m).slider = GameObject.Find("Slider").GetComponent<Slider>();
			// A null role, as for the crocodile, leaves the manager's enemy field unset.
			if (role != null) typeof(TBar).GetField(role).SetValue(m, beast);
			Fill(m, EnemyClips);
		});
		return player;
	}

	/// <summary>An animal at the origin with its clips, trigger collider, agent and scene fields; DeerPos[i] stands at x = 100 + 10 i.</summary>
	static T Beast<T>(GameObject player, string bar, params string[] clips) where T : MonoBehaviour, new()
	{
		// Fight expects the animal's bar at .74 again after the respawn.
		Obj(bar).AddComponent<Slider>().value = .74f;
		GameObject go = Obj(typeof(T).Name);
		var anim = go.AddComponent<Animation>();
		// Every clip lasts 1 s of game time, so at the default step a clip that does not loop ends
		// after 60 frames.
		foreach (string c in clips) anim.AddClip(c, 1);
		go.AddComponent<Collider>().isTrigger = true;
		// The agent stops moving once its remaining distance is 3 or less.
		go.AddComponent<NavMeshAgent>().stoppingDistance = 3;
		return Add<T>(go, a =>
		{
			// dynamic sets the scene fields by name on animal types that share no base type.
			dynamic d = a;
			d.Source = player;
			d.EnemyHuntPos = player.transform;
			// Set only when the type has a DeerPos field; with 11 points, DeerPos0 is at x = 100
			// and DeerPos10 at x = 200.
			typeof(T).GetField("DeerPos")?.SetValue(a, Enumerable.Range(0, 11).Select(i => { Transform p = Obj("DeerPos" + i).transform; p.position = new Vector3(100 + 10 * i, 0, 0); return p; }).ToArray());
			Fill(a);
		});
	}

	/// <summary>
	/// The animal stands at the origin, so the player's distance from it equals the z set here.
	/// </summary>
	static void At(GameObject player, float distance) { player.transform.position = new Vector3(0, 0, distance); }

	/// <summary>One fight through the distance bands, the bites, the player's hits at three levels, the kill and the respawn.</summary>
	static void Fight<T>(GameObject player, T beast, string key, int threshold, float[] hits, int growth,
		float far, string farClip, float wake, float chase, string biteClip, string biteSound, float biteDrop, string attack, bool slowDeath) where T : MonoBehaviour
	{
		dynamic b = beast;
		GameObject go = beast.gameObject;
		var anim = go.GetComponent<Animation>();
		Slider health = GameObject.Find("Slider").GetComponent<Slider>();
		// Single requires exactly one MonoBehaviour on whichever joystick object the scene has.
		dynamic stick = (GameObject.Find("joystick") ?? GameObject.Find("joystick2")).components.OfType<MonoBehaviour>().Single();

		At(player, far);                                       // far: idle and still
		Host.Run(1);
		Assert.True(anim.IsPlaying(farClip));
		Assert.Equal(Vector3.zero, go.transform.position);
		Assert.False(b.lioncamera.activeSelf);

		At(player, wake);                                      // the wake-up cut-scene, once
		// Set true so the check after the cut-scene shows that it was cleared.
		stick.isJoyStickTouched = true;
		Host.Frame();
		Assert.False(b.controls.activeSelf);
		Assert.True(b.lioncamera.activeSelf);
		// Slightly over the 4 s that the first cut-scene camera stays on; the next Run(1) covers
		// the second camera's time.
		Host.Run(4.1f);
		Assert.True(b.wolfcamera.activeSelf && !b.lioncamera.activeSelf);
		Assert.False(stick.isJoyStickTouched);
		Host.Run(1);
		Assert.True(b.controls.activeSelf && !b.wolfcamera.activeSelf);
		Assert.Equal(Vector3.zero, go.transform.position);

		At(player, chase);                                     // a hit from afar holds its bite back for 4 s; the chase, then the bite that tells the player's bar
		Collider playerCollider = player.GetComponent<Collider>();
		Host.Trigger(go, "OnTriggerEnter", playerCollider);
		player.GetComponent<Animation>().Play(attack);
		Host.Run(.3f);
		// Speed 3.5 gives at most 1.05 units of movement in .3 s, so a z above .5 shows that the
		// chase has begun.
		Assert.True(go.transform.position.z > .5f);
		float before = health.value;                           // (the big cat 2's cut-scene clip is its bite clip, and tells once already)
		Assert.True(RunUntil(() => health.value < before, 5));
		Assert.True(anim.IsPlaying(biteClip));
		if (biteSound != null) Assert.True(SourceOf(GameObject.Find(key == "health_level1" ? "HUDCamera" : "HUDCamera2").GetComponent<AudioListenerScript>(), biteSound).isPlaying);
		// With before = 1 and a drop of .3: .7 after the first bite, still .7 after another 2.8 s,
		// then .4 once 4.1 s have passed.
		Assert.Equal(before - biteDrop, health.value, 3);
		Host.Run(2.8f);
		Assert.Equal(before - biteDrop, health.value, 3);
		Host.Run(1.3f);
		Assert.Equal(before - 2 * biteDrop, health.value, 3);

		// The animal's own health bar, as opposed to the player's health slider.
		Slider bar = b.slider;
		health.value = 1;                                      // the player's attack while touching: below, at and above the level
		float expected = bar.value;
		for (int i = 0; i < 12; i++)
		{
			// For threshold 500: i = 0 gives 450, i = 1 gives 500, and every later hit gives 550.
			int level = threshold + (i < 2 ? i - 1 : 1) * (threshold / 10);
			PlayerPrefs.SetInt(key, level);
			Host.Trigger(go, "OnTriggerEnter", playerCollider);
			player.GetComponent<Animation>().Play(attack);
			Host.Frame();
			Host.Frame();                                      // the hit is seen, then counted on the next frame
			// A kill changes the saved level, which ends the loop before the bar is checked.
			if (PlayerPrefs.GetInt(key) != level) break;       // killed
			// The hit size follows the level band. For the elephant, starting from .74, the bar
			// reads .67, .57, .37 and .17, and the fifth hit kills.
			expected -= hits[Math.Min(i, 2)];
			Assert.Equal(expected, bar.value, 3);
		}
		// Twelve turns is only an upper bound. After the kill the level is the last one set plus
		// growth, e.g. 550 + 12 = 562 for the elephant.
		Assert.Equal(threshold + threshold / 10 + growth, PlayerPrefs.GetInt(key));
		if (slowDeath)
		{
			Assert.Equal(.08f, Time.timeScale);                // slow-motion death, then a 5 s eat window
			Assert.True(b.SideCamera.activeSelf);
			Vector3 body = go.transform.position;
			player.transform.position = body + new Vector3(0, 0, 7);   // the player steps back within chase range: the body stays as it fell
			// At timeScale .08 game time runs slowly, so the wait allows a long stretch of frames.
			Assert.True(RunUntil(() => Time.timeScale == 1, 14));
			Assert.True(b.eatbtn.activeSelf);
			Vector3 fell = go.transform.eulerAngles;
			Host.Run(1);
			Assert.Equal(body, go.transform.position);
			Assert.Equal(fell, go.transform.eulerAngles);
			Assert.False(anim.IsPlaying("walk") || anim.IsPlaying("Walk"));
			Assert.True(RunUntil(() => !b.eatbtn.activeSelf, 7));
		}
		// One more frame lets the respawn happen. The animal must then stand within 1 unit of one
		// of DeerPos0 to DeerPos8, with its bar back at .74.
		Host.Frame();
		Transform[] deerPos = b.DeerPos;
		Assert.Contains(deerPos.Take(9), p => Vector3.Distance(p.position, go.transform.position) < 1);
		Assert.Equal(.74f, bar.value, 3);
	}

	[Fact]
	public void ElephantWakesChasesBitesAndDiesToTheTiger()
	{
		tigerElephentMoment e = null;
		// The lambda keeps a typed reference to the animal while Arena builds it after the player.
		GameObject player = Arena<HealthBarManagerTiger, PlayerJoyStick>("HUDCamera", "joystick", "elephent", () => (e = Beast<tigerElephentMoment>(GameObject.Find("Player"), "Slider_elephentbar", "idle", "walk", "attack", "idleLookAround", "death")).gameObject);
		Fight(player, e, "health_level1", 500, new[] { .07f, .1f, .2f }, 12, 20, "idle", 13, 8, "attack", "elephentRoar", .3f, "Take 001", true);
		// This animal comes back at DeerPos0 (x = 100) every time, unlike the random respawn of
		// the big cat 2.
		Assert.True(Vector3.Distance(new Vector3(100, 0, 0), e.transform.position) < 1);
		// Back on its feet means a z angle of 0, within one decimal place.
		Assert.Equal(0, e.transform.eulerAngles.z, 1);         // back on its feet
	}

	[Fact]
	public void Elephant2FightsTheLion()
	{
		tigerElephentMoment2 e = null;
		GameObject player = Arena<HealthBarManagerTiger2, PlayerJoyStick>("HUDCamera2", "joystick2", "elephent", () => (e = Beast<tigerElephentMoment2>(GameObject.Find("Player"), "Slider_elephentbar", "idle", "walk", "attack", "idleLookAround", "death")).gameObject);
		// The lion scenes use the health_level2 key and "Lion_Attack_Start" as the player's attack
		// clip.
		Fight(player, e, "health_level2", 500, new[] { .07f, .1f, .2f }, 12, 20, "idle", 13, 8, "attack", "elephentRoar", .3f, "Lion_Attack_Start", true);
		Assert.Equal(0, e.transform.eulerAngles.z, 1);         // back on its feet
	}

	[Fact]
	public void WolfSleepsWakesBitesAndDies()
	{
		tigerWolfMoment w = null;
		GameObject player = Arena<HealthBarManagerTiger, PlayerJoyStick>("HUDCamera", "joystick", "wolf", () => (w = Beast<tigerWolfMoment>(GameObject.Find("Player"), "Slider_wolfbar", "lopp Sleep", "Walk", "Attack", "Stund Up", "Fight Idle", "Death")).gameObject);
		// The wolf's far clip is its sleep clip, its bands are 14, 11 and 7, and each bite takes
		// .2.
		Fight(player, w, "health_level1", 300, new[] { .07f, .1f, .2f }, 10, 14, "lopp Sleep", 11, 7, "Attack", "wolfClip", .2f, "Take 001", true);
	}

	[Fact]
	public void Wolf2FightsTheLion()
	{
		tigerWolfMoment2 w = null;
		GameObject player = Arena<HealthBarManagerTiger2, PlayerJoyStick>("HUDCamera2", "joystick2", "wolf", () => (w = Beast<tigerWolfMoment2>(GameObject.Find("Player"), "Slider_wolfbar", "lopp Sleep", "Walk", "Attack", "Stund Up", "Fight Idle", "Death")).gameObject);
		Fight(player, w, "health_level2", 300, new[] { .07f, .1f, .2f }, 10, 14, "lopp Sleep", 11, 7, "Attack", "wolfClip", .2f, "Lion_Attack_Start", true);
	}

	[Fact]
	public void BigCatFightsTheTigerAndComesBackAtOnce()
	{
		enemybehaviour1 c = null;
		GameObject player = Arena<HealthBarManagerTiger, PlayerJoyStick>("HUDCamera", "joystick", "tiger", () => (c = Beast<enemybehaviour1>(GameObject.Find("Player"), "Slider_tiger", "Lion_Idle", "Lion_Walk", "Lion_Attack_Start", "Lion_Howl", "Lion_Run")).gameObject);
		// A null bite sound skips the sound check. slowDeath false skips the slow-motion and
		// eat-window part.
		Fight(player, c, "health_level1", 1000, new[] { .04f, .1f, .2f }, 15, 20, "Lion_Idle", 13, 8, "Lion_Attack_Start", null, .3f, "Take 001", false);
		Assert.True(Vector3.Distance(new Vector3(100, 0, 0), c.transform.position) < 1);
	}

	[Fact]
	public void BigCat2FightsTheLionAndComesBackAtARandomPlace()
	{
		enemybehaviour2 c = null;
		GameObject player = Arena<HealthBarManagerTiger2, PlayerJoyStickMouse1>("HUDCamera2", "joystick2", "tiger", () => (c = Beast<enemybehaviour2>(GameObject.Find("Player"), "Slider_tiger", "idle", "walk", "Take 001", "run")).gameObject);
		// Wider bands (40, 32, 15) and the PlayerJoyStickMouse1 stick.
		Fight(player, c, "health_level2", 1000, new[] { .04f, .1f, .2f }, 15, 40, "idle", 32, 15, "Take 001", null, .3f, "Lion_Attack_Start", false);
	}

	[Fact] public void TigerHealthBarTakesEachEnemysHitsUntilTheFailedPanel() { HealthBar<HealthBarManagerTiger>("HUDCamera", "health_level1"); }
	[Fact] public void LionHealthBarTakesEachEnemysHitsUntilTheFailedPanel() { HealthBar<HealthBarManagerTiger2>("HUDCamera2", "health_level2"); }
	/// <summary>
	/// This third manager uses the lion's HUD with the health_level1 key.
	/// </summary>
	[Fact] public void HealthBar3TakesEachEnemysHitsUntilTheFailedPanel() { HealthBar<HealthBarManagerTiger3>("HUDCamera2", "health_level1"); }

	static void HealthBar<T>(string hud, string key) where T : MonoBehaviour, new()
	{
		Sound(hud);
		Slider health = Obj("Slider").AddComponent<Slider>();
		health.value = 1;
		dynamic bar = Add<T>(Obj("red"), m => { ((dynamic)m).slider = health; Fill(m, EnemyClips); });
		// Hidden first, so the later check proves that the manager itself shows the panel.
		bar.failedlevel.SetActive(false);                      // hidden in the scene
		GameObject red = bar.gameObject;
		Host.Frame();
		Assert.False(bar.redsign.activeSelf || bar.frontcam.activeSelf);

		red.SendMessage("HealthManager");                      // the elephant at level 0: 0.3, once until its clip has passed
		red.SendMessage("HealthManager");
		Assert.Equal(.7f, health.value, 3);
		Host.Run(1.1f);
		red.SendMessage("HealthManager");
		Assert.Equal(.4f, health.value, 3);
		red.SendMessage("HealthManagerZebra");                 // zebra and horse hurt only above the deer's level
		red.SendMessage("HealthManagerHorse");
		Assert.Equal(.4f, health.value, 3);
		// At level 100 the zebra and horse together take .07, from .4 to .33.
		PlayerPrefs.SetInt(key, 100);
		red.SendMessage("HealthManagerZebra");
		red.SendMessage("HealthManagerHorse");
		Assert.Equal(.33f, health.value, 3);
		red.SendMessage("HealthManagerWolf");
		// The wolf takes .2.
		Assert.Equal(.13f, health.value, 3);
		PlayerPrefs.SetInt(key, 1000);
		red.SendMessage("HealthManagerTiger");                 // at 0: front camera, enemy and controls hidden, red sign
		Host.Frame();
		// The slider clamps at 0, so any tiger hit of .13 or more ends at exactly 0.
		Assert.Equal(0, health.value);
		Assert.True(bar.frontcam.activeSelf && bar.redsign.activeSelf);
		Assert.False(bar.tiger.activeSelf);
		Assert.False(bar.controls.activeSelf);
		Assert.False(bar.runbutton.activeSelf);
		Assert.False(bar.attackbtn.activeSelf);
		Host.Run(1.9f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(bar.failedlevel.activeSelf);
		Host.Run(.2f);                                         // 2 s later time stops and the failed panel shows
		// Once timeScale is 0, Host.Frame sets deltaTime to 0 and game time stops.
		Assert.Equal(0, Time.timeScale);
		Assert.True(bar.failedlevel.activeSelf);
	}

	[Fact] public void CrocodileChasesBitesSwimsBackAndDiesOfTwoHits() { Crocodile<CrocodileBehaviour, HealthBarManagerTiger>("HUDCamera"); }
	[Fact] public void Crocodile2ChasesBitesSwimsBackAndDiesOfTwoHits() { Crocodile<CrocodileBehaviour2, HealthBarManagerTiger2>("HUDCamera2"); }

	static void Crocodile<T, TBar>(string hud) where T : MonoBehaviour, new() where TBar : MonoBehaviour, new()
	{
		T c = null;
		// "unused" gives the crocodile a bar object, and the null role leaves the manager's enemy
		// field unset.
		GameObject player = Arena<TBar, PlayerJoyStick>(hud, "joystick", null, () => (c = Beast<T>(GameObject.Find("Player"), "unused", "biteHigh", "swim", "death")).gameObject);
		GameObject croc = c.gameObject;
		dynamic d = c;
		Slider health = GameObject.Find("Slider").GetComponent<Slider>();
		var anim = croc.GetComponent<Animation>();

		At(player, 15);                                        // beyond 10 it swims, still
		Host.Run(.5f);
		Assert.True(anim.IsPlaying("swim"));
		Assert.Equal(Vector3.zero, croc.transform.position);
		At(player, 8);                                         // under 10 it chases, at 5 or less it bites
		Assert.True(RunUntil(() => anim.IsPlaying("biteHigh"), 3));
		Assert.True(SourceOf(GameObject.Find(hud).GetComponent<AudioListenerScript>(), "CrocodileAttackClip").isPlaying);
		Host.Frame();
		// The first bite sets mHealth to 990 and the slider to .7.
		Assert.Equal(990, StaticVariables.mHealth);
		Assert.Equal(.7f, health.value, 3);
		Host.Run(4.8f);                                        // once per 5 s
		Assert.Equal(990, StaticVariables.mHealth);
		Host.Run(.4f);
		// A second bite lands only after about 5 s, so the count is still 990 at 4.8 s and 980 by
		// 5.2 s.
		Assert.Equal(980, StaticVariables.mHealth);

		At(player, 40);                                        // beyond 20 it goes back to its start
		Vector3 away = croc.transform.position;
		Host.Run(.5f);
		// Its z drops toward 0, back toward its start at the origin.
		Assert.True(croc.transform.position.z < away.z);
		Host.Run(10);
		Assert.InRange(croc.transform.position.magnitude, 0, .1f);   // (its agent still pulls toward the old destination)

		At(player, 3);                                         // two attackNail hits: bar 1, 0.5, gone
		Collider playerCollider = player.GetComponent<Collider>();
		GameObject red = d.Red;
		// Each hit halves the red bar's x scale. Stopping the clip after each hit makes the next
		// Play start it from 0 again.
		foreach (float left in new[] { .5f, 0f })
		{
			Host.Trigger(croc, "OnTriggerEnter", playerCollider);
			player.GetComponent<Animation>().Play("attackNail");
			Host.Frame();
			Assert.Equal(left, red.transform.localScale.x);
			player.GetComponent<Animation>().Stop();
		}
		Assert.Equal(1, StaticVariables.NoofAnimalsDied);
		Assert.True(anim.IsPlaying("death"));
		Assert.True(StaticVariables.isDeathAppear);            // until the player's attack clip has passed
		Host.Run(1.9f);
		Assert.False(StaticVariables.isDeathAppear);
		// Object's bool operator turns false once the object is destroyed; the delayed Destroy
		// takes effect at the end of the frame in which it is due.
		Assert.True(croc);
		Host.Run(.2f);
		Assert.False(croc);                                    // destroyed 2 s later
	}
}
