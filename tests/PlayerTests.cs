/*
 * Drives the player controls through Host frames. It covers the touch and mouse joysticks with
 * their walk, turn, sprint and stamina rules, the tiger and lion attack-and-eat scripts, and small
 * scripts that move objects by keys, by calls or by following a target. Input is fed by writing
 * Host's mouse, key and touch state between frames. Positions are checked in world units and
 * angles in degrees after Host.Run spans, where Host.Run(1) covers 60 frames, as the per-frame
 * rates in the checks show.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The joysticks, attack and eat, and the small movers.</summary>
public class PlayerTests : Scene
{
	/// <summary>
	/// Turns fractions of the screen into pixels; at 960 × 640, (.1, .1) becomes (96, 64).
	/// </summary>
	static Vector2 Screen01(float x, float y) { return new Vector2(x * Screen.width, y * Screen.height); }

	/// <summary>
	/// Replaces every touch with one touch on finger 1, the finger id that took the knob.
	/// </summary>
	static void TouchAt(Vector2 at, TouchPhase phase)
	{
		Host.touches.Clear();
		Host.touches.Add(new Touch { position = at, phase = phase, fingerId = 1 });
	}

	[Fact]
	public void TouchJoystickWalksTurnsSprintsAndComesBack()
	{
		var sound = Sound();
		Slider stamina = Stamina();
		GameObject player = Player("idle", "walk", "run2");
		var stick = Knob<PlayerJoyStick>(player, j => j.runButton = Obj("run"));
		Host.Frame();

		Host.touches.Add(new Touch { position = Screen01(.8f, .8f), phase = TouchPhase.Began });
		Host.touches.Add(new Touch { position = Screen01(.1f, .1f), phase = TouchPhase.Began, fingerId = 1 });
		Host.Frame();                                                 // the second finger on the knob
		Assert.True(stick.isJoyStickTouched);
		TouchAt(Screen01(.3f, .1f), TouchPhase.Moved);               // the first lifts, the knob finger drags right: clamped to 0.05, walks and turns
		Host.Run(1);
		// 0.15 is the knob's rest x of 0.1 plus the 0.05 clamp.
		Assert.Equal(.15f, stick.transform.position.x, 3);
		Assert.True(player.GetComponent<Animation>().IsPlaying("walk"));
		Assert.Equal(42, player.transform.eulerAngles.y, 0);          // 0.05 * 0.7 * 20 degrees a frame
		Assert.InRange(player.transform.position.magnitude, .9f, 1.1f); // 1.5 * 0.7 units a second
		// Walking leaves stamina full.
		Assert.Equal(1, stamina.value);

		TouchAt(Screen01(.1f, .4f), TouchPhase.Moved);               // dragged up: straight on
		Host.Frame();
		stick.runactive(null);                                        // sprint: run2, running sound, 10 units a second, stamina drains
		Vector3 before = player.transform.position;
		Host.Run(1);
		Assert.True(player.GetComponent<Animation>().IsPlaying("run2"));
		Assert.True(SourceOf(sound, "runningSound").isPlaying);
		Assert.InRange(Vector3.Distance(before, player.transform.position), 9, 11);
		Assert.Equal(1 - 60 * .0021f, stamina.value, 3);
		Host.Run(8);                                                  // stamina runs out: back to walking
		// From 0.874 at 0.0021 a frame, stamina lasts about 416 frames, under 7 s, so 8 s is
		// enough for it to run out.
		Assert.False(stick.isrunning);
		Assert.True(player.GetComponent<Animation>().IsPlaying("walk"));
		stick.runUpactive(null);
		float drained = stamina.value;
		Host.Frame();
		// After runUpactive, stamina refills 0.0051 a frame.
		Assert.Equal(drained + .0051f, stamina.value, 4);

		TouchAt(Screen01(.1f, -.2f), TouchPhase.Moved);              // dragged down: backs up
		// The 0.1 s lets the downward drag take effect before the pose is reset, so the next
		// second measures only the backing up.
		Host.Run(.1f);
		player.transform.rotation = Quaternion.identity;
		player.transform.position = Vector3.zero;
		Host.Run(1);
		Assert.InRange(player.transform.position.z, -.8f, -.7f);     // -0.5 * 1.5: walking speed again after the sprint

		Host.touches.Clear();                                         // lifted: the knob comes back, idle
		Host.Frame();
		Assert.False(stick.isJoyStickTouched);
		// The knob is back at its rest x of 0.1.
		Assert.Equal(.1f, stick.transform.position.x, 4);
		Assert.True(player.GetComponent<Animation>().IsPlaying("idle"));
		Assert.False(SourceOf(sound, "runningSound").isPlaying);
		TouchAt(Screen01(.1f, .065f), TouchPhase.Began);             // a touch low on the knob backs up with the walk clip
		Host.Run(.2f);
		Assert.True(player.GetComponent<Animation>().IsPlaying("walk"));
	}

	[Fact]
	public void MouseJoystickDragsAndSprintsWhileZIsHeld()
	{
		Sound();
		Slider stamina = Stamina();
		GameObject player = Player("idle", "walk", "run2");
		var stick = Knob<PlayerJoyStickMouse1>(player);
		Host.Frame();

		// A mouse press on the knob at (.1, .1) grabs it as a touch would.
		Host.mousePosition = Screen01(.1f, .1f);
		Host.mouseHeld = true;
		Host.Frame();
		Assert.True(stick.isJoyStickTouched);
		Host.mousePosition = Screen01(.1f, .4f);                      // dragged up: walks forward
		Host.Run(1);
		Assert.True(player.GetComponent<Animation>().IsPlaying("walk"));
		Assert.InRange(player.transform.position.z, .9f, 1.1f);
		Host.keysHeld.Add(KeyCode.Z);                                 // Z: sprints at 10 units a second, stamina drains
		Host.Run(1);
		Assert.True(stick.isrunning);
		Assert.True(player.GetComponent<Animation>().IsPlaying("run2"));
		Assert.InRange(player.transform.position.z, 10, 12);
		// The mouse stick drains 0.3 a second, 0.005 a frame, faster than the touch stick's
		// 0.0021.
		Assert.InRange(stamina.value, .69f, .71f);
		Host.keysHeld.Clear();
		Host.Frame();
		Assert.False(stick.isrunning);
		Host.keysHeld.Add(KeyCode.Z);                                 // Z held until stamina runs out: walks again at 1.5 * 0.7 units a second
		// From about 0.7 at 0.005 a frame, stamina lasts about 140 frames, under 3 s.
		Host.Run(3);
		Assert.False(stick.isrunning);
		Assert.True(player.GetComponent<Animation>().IsPlaying("walk"));
		float z = player.transform.position.z;
		Host.Run(1);
		Assert.InRange(player.transform.position.z - z, .9f, 1.1f);
		Host.keysHeld.Clear();

		Host.mouseHeld = false;                                       // released: the knob comes back, idle
		Host.Frame();
		Assert.False(stick.isJoyStickTouched);
		// The rest y is 0.1, as the rest x is for the touch stick.
		Assert.Equal(.1f, stick.transform.position.y, 4);
		Assert.True(player.GetComponent<Animation>().IsPlaying("idle"));
	}

	[Fact] public void TigerAttacksEatsPausesAndSkips() { AttackAndEat<AttackButtonScript>("HUDCamera", "idle", "Take 001"); }
	[Fact] public void LionAttacksEatsPausesAndSkips() { AttackAndEat<AttackButtonScript2>("HUDCamera2", "Lion_Idle", "Lion_Attack_Start"); }

	static void AttackAndEat<T>(string hud, string idle, string attack) where T : MonoBehaviour, new()
	{
		var sound = Sound(hud);
		Camera cam = HudCamera();
		var admob = Obj("Admob").AddComponent<GoogleMobileAdsDemoScript>();
		Slider health = Obj("Slider").AddComponent<Slider>();
		health.value = .5f;
		GameObject player = Player(idle, attack);
		// The attack clip is 1.5 s long, so the slow-motion span can be told apart from the 1 s
		// idle.
		player.GetComponent<Animation>()[attack].length = 1.5f;
		dynamic s = Add<T>(Obj("Attack"), a =>
		{
			dynamic d = a;
			d.Player = player;
			d.AttackButton = Button<DialogButton>("AttackButton", -4).gameObject;
			d.eatbutton = Button<DialogButton>("eat", 0).gameObject;
			d.Skip = Button<DialogButton>("Skip", 4).gameObject;
			d.attack = Obj("attack"); d.SideCamera = Obj("Side"); d.MainCamera = Obj("Main"); d.Controls = Obj("Controls");
			d.runbut = Obj("run"); d.pauseobj = Obj("pause"); d.sliderhidden = Obj("eatbar");
			d.slider2 = Obj("eatslider").AddComponent<Slider>();
		});
		Host.Frame();
		Assert.False(s.pauseobj.activeSelf);

		Host.mousePosition = cam.WorldToScreenPoint(s.AttackButton.transform.position);
		Host.mouseHeld = true;
		Host.Frame();
		Assert.True(SourceOf(sound, "tigerAttackClip").isPlaying);    // press: 111
		Host.mouseHeld = false;
		Host.Frame();
		Assert.True(SourceOf(sound, "smallAttackClip").isPlaying);    // release: 6 and the attack clip, idle after it
		Assert.True(player.GetComponent<Animation>().IsPlaying(attack));
		Host.Run(1.6f);
		Assert.True(player.GetComponent<Animation>().IsPlaying(idle));

		s.AttackButtonUpClickListener();
		Assert.True(StaticVariables.TigerAttack);
		// The attack button's up listener sets TigerAttack and half speed.
		Assert.Equal(.5f, Time.timeScale);
		Host.Run(2.9f);                                               // half speed for the 1.5 s attack clip, not the 1 s idle
		Assert.Equal(.5f, Time.timeScale);
		// 1.5 ÷ 0.5 = 3, so full speed returns between 2.9 and 3.1 s.
		Host.Run(.2f);
		Assert.Equal(1, Time.timeScale);

		Host.mousePosition = cam.WorldToScreenPoint(s.eatbutton.transform.position);
		Host.mouseHeld = true;                                        // holding eat for 30 frames after the press fills 0.3
		Host.Frame();
		Host.Run(.5f);
		// 0.3 over 30 frames is 0.01 a frame.
		Assert.Equal(.3f, s.slider2.value, 2);
		Host.mouseHeld = false;                                       // letting go drains it
		Host.Run(.2f);
		Assert.Equal(0, s.slider2.value);
		Host.mouseHeld = true;                                        // held to 0.74: health +0.3, eat hidden
		Host.Run(2);
		// Health goes from 0.5 to 0.8.
		Assert.Equal(.8f, health.value, 3);
		Assert.False(s.eatbutton.activeSelf || s.sliderhidden.activeSelf);

		// The pause press plays the click and asks for one ad; the up listener freezes time and
		// shows the pause menu.
		s.PauseClickListener();
		Assert.Equal(1, admob.adsAsked);
		Assert.True(SourceOf(sound, "buttonClick").isPlaying);
		s.PauseUpClickListener();
		Assert.Equal(0, Time.timeScale);
		Assert.True(s.pauseobj.activeSelf);

		// Everything that skip brings back is hidden first, so the checks see it return.
		s.Controls.SetActive(false); s.runbut.SetActive(false); s.AttackButton.SetActive(false); s.MainCamera.SetActive(false);
		s.SkipUpClickListener(s.Skip);
		Assert.Equal(1, Time.timeScale);
		Assert.True(s.Controls.activeSelf && s.runbut.activeSelf && s.AttackButton.activeSelf && s.MainCamera.activeSelf);
		Assert.False(s.Skip.activeSelf || s.SideCamera.activeSelf);

		// hidethings 1 moves the attack object to x 12 within a frame; with hidethings back at 0
		// and TigerAttack cleared, Space attacks and puts it at 7.17.
		StaticVariables.hidethings = 1;
		Host.Frame();
		Assert.Equal(12, s.attack.transform.position.x);
		StaticVariables.hidethings = 0;
		StaticVariables.TigerAttack = false;
		Host.keysHeld.Add(KeyCode.Space);                             // the space key attacks
		Host.Frame();
		Assert.Equal(7.17f, s.attack.transform.position.x);
		Assert.True(StaticVariables.TigerAttack);
		Assert.Equal(.5f, Time.timeScale);
	}

	[Fact]
	public void SmallMoversFollowKeysCallsAndTargets()
	{
		GameObject player = Player("idle", "walk", "run");
		var mover = Obj("mover").AddComponent<movetiger>();
		mover.cube = Obj("cube"); mover.player = player.transform;
		var check = Obj("check").AddComponent<check1>();
		check.tiger = Obj("tiger"); check.player = player.transform;
		// UpArrow moves the cube 5 units a second, and Space then adds 10 in the next second,
		// taking it from 5 to 15.
		Host.keysHeld.Add(KeyCode.UpArrow);
		Host.Run(1);
		Assert.Equal(5, mover.cube.transform.position.x, 2);
		Host.keysHeld.Clear();
		Host.keysHeld.Add(KeyCode.Space);
		Host.Run(1);
		Assert.Equal(15, mover.cube.transform.position.x, 2);
		// move1 takes the tiger to x 5 in a second, and move2 leaves it there.
		check.move1();
		Host.Run(1);
		Assert.Equal(5, check.tiger.transform.position.x, 2);
		check.move2();
		Host.Run(1);
		Assert.Equal(5, check.tiger.transform.position.x, 2);
		Host.keysHeld.Clear();
		// With the mover gone and no keys held, the player goes idle.
		Object.Destroy(mover);
		Host.Frame();
		Assert.True(player.GetComponent<Animation>().IsPlaying("idle"));

		Transform target = Obj("target").transform;
		target.position = new Vector3(0, 2, 0);
		// A target turned 90 degrees about y faces +x, so behind it lies −x: the camera ends 6
		// units back at x −6 and 1.5 above the target's y of 2, facing y 90.
		target.rotation = Quaternion.Euler(0, 90, 0);
		var follow = Obj("camera").AddComponent<SmoothFollowCSharp>();
		follow.target = target;
		Host.Run(10);
		Assert.Equal(-6, follow.transform.position.x, 2);             // behind the target at its distance and height
		Assert.Equal(3.5f, follow.transform.position.y, 2);
		Assert.Equal(0, follow.transform.position.z, 2);
		Assert.Equal(90, follow.transform.eulerAngles.y, 1);

		var level1 = Add<player_script1>(Obj("level1"), p => p.slider_run = Obj("s1").AddComponent<Slider>());
		// player_script1 writes 1000 to health_level1, and player_script2 shows the 1500 already
		// stored under health_level2.
		PlayerPrefs.SetInt("health_level2", 1500);
		var level2 = Add<player_script2>(Obj("level2"), p => { p.slider_run2 = Obj("s2").AddComponent<Slider>(); p.level = Obj("t").AddComponent<Text>(); });
		Host.Frame();
		Assert.Equal(1000, PlayerPrefs.GetInt("health_level1"));
		Assert.Equal("1500", level2.level.text);
	}
}
