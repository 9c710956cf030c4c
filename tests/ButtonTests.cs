/*
 * Runs DialogButton and DialogButton2 through Host frames with mouse and touch input. It checks
 * their press and release events, the pressed sprite and scale, and the screen-size scaling of
 * scale and position. It also checks that a press beside a button, or on a disabled one, raises
 * nothing. The generic helper reaches each type's events through reflection on T and its fields
 * through dynamic, so one body serves both types.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The sprite buttons DialogButton and DialogButton2.</summary>
public class ButtonTests : Scene
{
	[Fact] public void DialogButtonPressesAndReleases() { PressAndRelease<DialogButton>("HUDCamera"); }
	[Fact] public void DialogButton2PressesAndReleases() { PressAndRelease<DialogButton2>("HUDCamera2"); }

	static void PressAndRelease<T>(string cameraTag) where T : Component, new()
	{
		Screen.width = 1920; Screen.height = 1080;
		Camera cam = HudCamera(cameraTag);
		Sprite up = new Sprite(), down = new Sprite();
		dynamic button = Button<T>("Play", 3);
		button.texture1 = up; button.texture2 = down; button.hasTexture = true;
		var said = new List<string>();
		// The handlers are added by reflection as Action<GameObject> delegates, and each records
		// the direction and the name of the object it is passed.
		typeof(T).GetEvent("TouchDown_Click_Event").AddEventHandler(button, (System.Action<GameObject>)(g => said.Add("down " + g.name)));
		typeof(T).GetEvent("TouchUp_Click_Event").AddEventHandler(button, (System.Action<GameObject>)(g => said.Add("up " + g.name)));
		Transform t = button.transform;
		Host.Frame();
		Assert.Equal(1.1852f, t.localScale.x, 3);      // 1 * 640/960 * 1920/1080
		// 3.5556 is the button's x of 3 times the same 1.1852 factor.
		Assert.Equal(3.5556f, t.position.x, 3);
		Assert.Equal(ScreenOrientation.Landscape, Screen.orientation);

		Host.mousePosition = cam.WorldToScreenPoint(t.position);
		Host.mouseHeld = true;
		Host.Run(1);
		Assert.Equal(new[] { "down Play" }, said);
		Assert.Same(down, button.GetComponent<SpriteRenderer>().sprite);
		// Pressed: 0.6852 is 1.1852 − 0.5.
		Assert.Equal(0.6852f, t.localScale.x, 3);
		Assert.Equal(0.5f, t.localScale.y, 3);
		Host.mouseHeld = false;
		Host.Run(1);
		Assert.Equal(new[] { "down Play", "up Play" }, said);
		Assert.Same(up, button.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(1.1852f, t.localScale.x, 3);

		Host.mousePosition = cam.WorldToScreenPoint(new Vector3(-3, 100, 10));   // beside the button
		Host.mouseHeld = true;
		Host.Frame();
		Host.mouseHeld = false;
		Host.Frame();
		Assert.Equal(2, said.Count);

		button.SetDisable(true);                   // disabled: neither press nor release
		Click(button.gameObject, cam);
		Assert.Equal(new[] { "down Play", "up Play" }, said);
	}

	[Fact]
	public void OnAnIPhoneTouchesPressButtonsTaggedButton()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		Camera cam = HudCamera();
		// On IPhonePlayer only the button tagged Button reacts to touches; the untagged one raises
		// no event at all.
		var tagged = Button<DialogButton>("Tagged", 3, "Button");
		var untagged = Button<DialogButton>("Untagged", -3);
		var said = new List<string>();
		foreach (var b in new[] { tagged, untagged })
		{
			b.TouchDown_Click_Event += g => said.Add("down " + g.name);
			b.TouchUp_Click_Event += g => said.Add("up " + g.name);
		}
		Host.Frame();
		foreach (var b in new[] { tagged, untagged })
		{
			Vector2 at = cam.WorldToScreenPoint(b.transform.position);
			Host.touches.Add(new Touch { position = at, phase = TouchPhase.Began });
			Host.Frame();
			// The same touch is replaced in place with Ended, so the release lands where the press
			// began.
			Host.touches[0] = new Touch { position = at, phase = TouchPhase.Ended };
			Host.Frame();
			Host.touches.Clear();
		}
		Assert.Equal(new[] { "down Tagged", "up Tagged" }, said);
	}
}
