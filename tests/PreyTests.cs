/*
 * Hunts each prey type through Host frames. The animal stands while the player is far away and
 * flees along NavMeshAgent destinations picked from its DeerPos points when the player is nearer.
 * On a trigger touch the deer is killed in slow motion, eaten and sent back, while the horse is
 * caught for the run scene. One builder sets up the player's side and the animal through
 * reflection and dynamic, so two shared bodies serve the two deer and the two horse types,
 * parameterised by HUD camera, joystick name, PlayerPrefs key and attack clip.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>The deer, the horse and the trigger animations.</summary>
public class PreyTests : Scene
{
	/// <summary>The player's side of the scene and the animal at the origin; DeerPos[i] stands at (10 + 2 i, 0, 0).</summary>
	static T Prey<T>(string hud, string stick, out GameObject player, out Camera cam, params string[] clips) where T : MonoBehaviour, new()
	{
		// The HUDCamera sound is always made, and any other HUD gets its own as well.
		Sound("HUDCamera");
		if (hud != "HUDCamera") Sound(hud);
		cam = HudCamera();
		Stamina();
		Obj("Slider").AddComponent<Slider>().value = 1;
		GameObject p = player = Player("idle", "walk", "run2", "attack", "Lion_Attack_Start", "Lion_Idle");
		Knob<PlayerJoyStick>(player, j => j.runButton = Obj("run"), stick);
		GameObject go = Obj(typeof(T).Name);
		var anim = go.AddComponent<Animation>();
		foreach (string c in clips) anim.AddClip(c, 1);
		go.AddComponent<Collider>().isTrigger = true;
		var agent = go.AddComponent<NavMeshAgent>();
		return Add<T>(go, a =>
		{
			dynamic d = a;
			d.Source = p;
			d.mNavMeshAgent = agent;
			d.slider = Obj("bar").AddComponent<Slider>();
			d.Red = new GameObject("Red", typeof(RectTransform));
			// Sets whichever of Skip or skip T declares to a Skip button.
			typeof(T).GetField(typeof(T).GetField("Skip") != null ? "Skip" : "skip").SetValue(a, Button<DialogButton>("Skip", 0).gameObject);
			d.DeerPos = Enumerable.Range(0, 11).Select(i => { Transform t = Obj("DeerPos" + i).transform; t.position = new Vector3(10 + 2 * i, 0, 0); return t; }).ToArray();
			Fill(a);
		});
	}

	/// <summary>
	/// Puts the player the given distance along +z from the prey.
	/// </summary>
	static void At(GameObject player, GameObject prey, float distance) { player.transform.position = prey.transform.position + new Vector3(0, 0, distance); }

	/// <summary>Stands beyond 20, flees between 6 and 20 to one of the first DeerPos and picks again on arrival.</summary>
	static void Flees(GameObject player, GameObject prey, string standClip, string runClip, int targets)
	{
		var agent = prey.GetComponent<NavMeshAgent>();
		var anim = prey.GetComponent<Animation>();
		// At 25 the prey stands still; at 10 from the origin it flees.
		At(player, prey, 25);
		Host.Run(.5f);
		Assert.True(anim.IsPlaying(standClip));
		Assert.Equal(Vector3.zero, prey.transform.position);
		player.transform.position = new Vector3(0, 0, 10);
		Host.Run(.5f);
		Assert.True(anim.IsPlaying(runClip));
		Vector3 first = agent.destination;
		// The first goal is a DeerPos point at x = 10 + 2i, for example 10 to 18 when there are
		// five targets.
		Assert.Equal(0, (first.x - 10) % 2);
		Assert.InRange(first.x, 10, 10 + 2 * (targets - 1));
		Assert.True(prey.transform.position.x > 1);
		// The prey reaches that goal within 8 s and then chooses a new one within 2 s.
		Assert.True(RunUntil(() => Vector3.Distance(prey.transform.position, first) < .01f, 8));
		Assert.True(RunUntil(() => Vector3.Distance(agent.destination, first) > .01f, 2));   // arrived and off again
		Assert.True(anim.IsPlaying(runClip));
	}

	/// <summary>
	/// The first deer flees among five targets and respawns at DeerPos[10] (x 30); the second flees
	/// among four and respawns at DeerPos[5] (x 20).
	/// </summary>
	[Fact] public void DeerFleesAndIsKilledEatenAndBack() { DeerHunt<DeerBahaviour>("HUDCamera", "joystick", "health_level1", "attack", 5, 10); }
	[Fact] public void Deer2FleesAndIsKilledEatenAndBack() { DeerHunt<DeerBahaviour2>("HUDCamera2", "joystick2", "health_level2", "Lion_Attack_Start", 4, 5); }

	static void DeerHunt<T>(string hud, string stick, string key, string attack, int targets, int respawn) where T : MonoBehaviour, new()
	{
		dynamic deer = Prey<T>(hud, stick, out GameObject player, out Camera cam, "idle", "run", "death");
		GameObject go = deer.gameObject;
		deer.SideCamera.SetActive(false);                      // hidden in the scene
		Flees(player, go, "idle", "run", targets);

		Collider body = player.GetComponent<Collider>();
		At(player, go, 10);                                    // a touch beyond 6 does nothing: it flees on, and a later attack is no catch
		Host.Trigger(go, "OnTriggerEnter", body);
		player.GetComponent<Animation>().Play(attack);
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(deer.SideCamera.activeSelf);
		Vector3 target = go.GetComponent<NavMeshAgent>().destination;
		// With the player held 10 away every frame, the deer still changes destination within 8 s.
		Assert.True(RunUntil(() => { At(player, go, 10); return Vector3.Distance(go.GetComponent<NavMeshAgent>().destination, target) > .01f; }, 8));

		// The level starts at 100 for the kill checks.
		PlayerPrefs.SetInt(key, 100);
		At(player, go, 3);                                     // within 6: slow-motion kill
		Host.Trigger(go, "OnTriggerEnter", body);
		// A touch within 6 slows time to 0.3, shows the side camera and Skip, and hides Controls.
		Assert.Equal(.3f, Time.timeScale, 3);
		Assert.True(deer.SideCamera.activeSelf && deer.Skip.activeSelf);
		Assert.False(deer.Controls.activeSelf);
		Assert.True(player.GetComponent<Animation>().IsPlaying(attack));
		Host.Run(2);
		Assert.True(go.GetComponent<Animation>().IsPlaying("death"));
		Assert.Equal(1, Host.vibrations);                      // the player's attack seen while touching, above the horse's level
		Assert.Equal(.6711f, deer.Red.transform.localScale.x, 3);
		// Full speed returns within 2 more seconds, with eat and Controls shown.
		Assert.True(RunUntil(() => Time.timeScale == 1, 2));
		Assert.True(deer.eatbtn.activeSelf && deer.Controls.activeSelf);
		Host.Run(4.9f);                                        // the eat window, then level +5 and back at its DeerPos
		Assert.Equal(100, PlayerPrefs.GetInt(key));
		Assert.True(RunUntil(() => !deer.eatbtn.activeSelf, .2f));
		Assert.Equal(105, PlayerPrefs.GetInt(key));
		Transform[] pos = deer.DeerPos;
		// Back at DeerPos[respawn], which is x 30 for the first deer and x 20 for the second.
		Assert.True(Vector3.Distance(pos[respawn].position, go.transform.position) < .1f);

		At(player, go, 3);                                     // skip during the kill: controls and eat back, level +5
		Host.Trigger(go, "OnTriggerEnter", body);
		Host.Frame();
		Click(deer.Skip, cam);
		Assert.Equal(1, Time.timeScale);
		Assert.True(deer.Controls.activeSelf && deer.eatbtn.activeSelf && deer.AttackButton.activeSelf);
		Assert.False(deer.Skip.activeSelf || deer.SideCamera.activeSelf);
		// 105 + 5 = 110, counted right after the skip.
		Assert.Equal(110, PlayerPrefs.GetInt(key));
		Assert.True(RunUntil(() => !deer.eatbtn.activeSelf, 7));   // the kill, ending after the skip, adds nothing more
		Assert.Equal(110, PlayerPrefs.GetInt(key));
	}

	[Fact] public void HorseFleesAndIsCaughtForTheRun() { HorseHunt<horseBehaviour>("HUDCamera", "joystick", "health_level1", "attack"); }
	[Fact] public void Horse2FleesAndIsCaughtForTheRun() { HorseHunt<horseBehaviour2>("HUDCamera2", "joystick2", "health_level2", "Lion_Attack_Start"); }

	static void HorseHunt<T>(string hud, string stick, string key, string attack) where T : MonoBehaviour, new()
	{
		dynamic horse = Prey<T>(hud, stick, out GameObject player, out Camera cam, "horse_looking_around", "horse_trot", "idle", "death");
		GameObject go = horse.gameObject;
		Flees(player, go, "idle", "horse_trot", 5);   // (its arrival check plays idle over looking around)

		PlayerPrefs.SetInt(key, 30);                           // touched: +7, loading, and 2.2 s later the run scene
		At(player, go, 3);
		Host.Trigger(go, "OnTriggerEnter", player.GetComponent<Collider>());
		// 30 + 7 = 37 at the touch itself.
		Assert.Equal(37, PlayerPrefs.GetInt(key));
		player.GetComponent<Animation>().Play(attack);         // the player's attack while touching: death above the horse's level
		Host.Frame();
		Host.Frame();
		Assert.True(go.GetComponent<Animation>().IsPlaying("death"));
		Assert.Equal(.6711f, horse.Red.transform.localScale.x, 3);
		// About 0.3 s later loadingquest shows; nothing has loaded by 2.1 s, and the run scene has
		// been asked for by 2.3 s.
		Host.Run(.3f);
		Assert.True(horse.loadingquest.activeSelf);
		Host.Run(1.8f);
		Assert.Empty(Host.levelsAsked);
		Host.Run(.2f);
		Assert.Equal("infinite run scene", Host.levelsAsked.Single());
		// Each horse type records the chosen animal in its own static field.
		if (typeof(T) == typeof(horseBehaviour)) Assert.Equal("Tiger1", horseBehaviour.e1);
		else Assert.Equal("lion", horseBehaviour2.a);

		Click(horse.skip, cam);                                // skip: +7 as well
		// 37 + 7 = 44.
		Assert.Equal(44, PlayerPrefs.GetInt(key));
		Assert.False(horse.skip.activeSelf);
	}

	[Fact]
	public void TriggerAnimationsRunWhileTiger03IsInside()
	{
		GameObject horse = Obj("horse"), cat = Obj("cat");
		var anim = horse.AddComponent<Animation>();
		foreach (string c in new[] { "horse_trot", "horse_looking_around", "run", "idle" }) anim.AddClip(c, 1);
		var catAnim = cat.AddComponent<Animation>();
		catAnim.AddClip("Lion_Run", 1); catAnim.AddClip("Lion_Idle", 1);
		var simple = Obj("zone1").AddComponent<simple_animal>(); simple.player = horse.transform;
		var lion = Obj("zone2").AddComponent<lionscrpt>(); lion.player = cat.transform;
		// Only a collider on an object named Tiger_03 drives the zones; the collider on Deer is
		// ignored.
		Collider tiger = Obj("Tiger_03").AddComponent<Collider>(), other = Obj("Deer").AddComponent<Collider>();
		Host.Frame();
		Assert.True(anim.IsPlaying("horse_looking_around") && catAnim.IsPlaying("Lion_Idle"));
		foreach (var zone in new[] { simple.gameObject, lion.gameObject }) Host.Trigger(zone, "OnTriggerEnter", other);
		Host.Frame();
		Assert.True(anim.IsPlaying("horse_looking_around"));
		foreach (var zone in new[] { simple.gameObject, lion.gameObject }) Host.Trigger(zone, "OnTriggerEnter", tiger);
		Host.Run(1);
		Assert.True(anim.IsPlaying("horse_trot") && catAnim.IsPlaying("Lion_Run"));
		Assert.Equal(5, horse.transform.position.z, 1);         // the horse also moves
		// Exit puts both animals back on their idle clips.
		foreach (var zone in new[] { simple.gameObject, lion.gameObject }) Host.Trigger(zone, "OnTriggerExit", tiger);
		Host.Frame();
		Assert.True(anim.IsPlaying("horse_looking_around") && catAnim.IsPlaying("Lion_Idle"));

		Object.Destroy(simple.gameObject);
		// colliderscript plays run while Tiger_03 is inside and idle after it leaves.
		var zone3 = Obj("zone3").AddComponent<colliderscript>(); zone3.player = horse.transform;
		Host.Trigger(zone3.gameObject, "OnTriggerEnter", tiger);
		Host.Frame();
		Assert.True(anim.IsPlaying("run"));
		Host.Trigger(zone3.gameObject, "OnTriggerExit", tiger);
		Host.Frame();
		Assert.True(anim.IsPlaying("idle"));
	}
}
