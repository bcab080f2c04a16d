/*
 * Checks the wallpaper's jobs end to end. Each test starts from the scene that
 * WallpaperHost.BuildScene makes and drives it with the same string messages the host sends, or
 * with frames and clicks. It then reads back positions, textures, colours, emission, animation
 * clips and collider or renderer switches. Camera moves are judged only after enough frames to
 * settle. Some numeric messages are rerun under a comma-decimal culture, and the tests expect the
 * same result there.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>One test a job, through the example's scene and the host's messages; one class, so one scene at a time.</summary>
public class JobTests {
	/// <summary>
	/// xUnit makes a new instance for every test, so each test starts from a freshly built scene,
	/// screen size and frame time.
	/// </summary>
	public JobTests() { WallpaperHost.BuildScene(); }

	static GameObject O(string name) { return GameObject.Find(name); }
	/// <summary>
	/// The assert makes a misspelled method or object fail the test, because SendMessage returns
	/// false when no behaviour takes the message.
	/// </summary>
	static void Send(string name, string method, string message) { Assert.True(O(name).SendMessage(method, message)); }

	/// <summary>Runs a step on a device whose locale writes decimals with a comma.</summary>
	static void InCommaDecimalLocale(Action step) {
		CultureInfo before = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		// The finally block puts the old culture back even when the step throws, so later tests
		// run in the usual locale.
		try { step(); } finally { CultureInfo.CurrentCulture = before; }
	}

	/// <summary>The camera's x once it has settled on its target.</summary>
	static float SettledX() {
		// 200 frames of 0.02 s each count as settled, and callers compare to 3 decimals.
		WallpaperHost.Frames(200);
		return O("Camera").transform.position.x;
	}

	[Fact]
	public void CamOffsetEasesCameraTowardItsTarget() {
		Send("Camera", "SetCamOffset", "1.0");
		WallpaperHost.Frames(1);
		// After one frame the camera has moved 0.2 of the way from 0 toward its target of 2.0;
		// offset 1.0 maps to x 2 and 0.0 maps to x -2.
		Assert.Equal(0.2, O("Camera").transform.position.x, 4);
		Assert.Equal(2.0, SettledX(), 3);
		Send("Camera", "SetCamOffset", "0.0");
		Assert.Equal(-2.0, SettledX(), 3);
	}

	[Fact]
	public void SwipesStepOneStopAndStopAtTheEnds() {
		// Starting from x 0, RIGHT steps toward -2 and LEFT toward 2, one stop of 2 each time; a
		// swipe past an end and an unknown direction leave x where it is.
		foreach (var (swipe, x) in new[] { ("RIGHT", -2.0), ("RIGHT", -2.0), ("LEFT", 0.0), ("LEFT", 2.0), ("LEFT", 2.0), ("UP", 2.0) }) {
			Send("Camera", "SetSimulateCamOffset", swipe);
			Assert.Equal(x, SettledX(), 3);
		}
		InCommaDecimalLocale(() => Send("Camera", "SetSimulateCamOffset", "RIGHT"));
		Assert.Equal(0.0, SettledX(), 3);
	}

	[Fact]
	public void WallpaperTextureFollowsNameAndFallsBackToFirst() {
		Send("Camera", "ChangewpColor", "wp3");
		Assert.Equal("wallpaper3", O("Wallpaper").renderer.material.mainTexture.name);
		// An empty name falls back to the first texture.
		Send("Camera", "ChangewpColor", "");
		Assert.Equal("wallpaper1", O("Wallpaper").renderer.material.mainTexture.name);
	}

	[Fact]
	public void CubeColourFollowsNameAndFallsBackToGreen() {
		Send("Camera", "ChangeCubesColor", "red");
		Assert.Equal(new Color(1, 0, 0), O("Cubes").renderer.material.color);
		Send("Camera", "ChangeCubesColor", "purple");
		Assert.Equal(Color.green, O("Cubes").renderer.material.color);
	}

	[Fact]
	public void EachLeafColourMessageColoursItsOwnLeaf() {
		Send("Camera", "ChangeLeafColorm", "blue2");
		// The expected blue of 3 lies above 1, which the stub Color keeps without clamping; the
		// other leaves keep the material's white default.
		Assert.Equal(new Color(0, 0, 3), O("LeafM").renderer.material.color);
		Assert.Equal(Color.white, O("Leaf1").renderer.material.color);
		Assert.Equal(Color.white, O("LeafR").renderer.material.color);
		Send("Camera", "ChangeLeafColor", "red");
		Assert.Equal(Color.green, O("Leaf1").renderer.material.color);
		Send("Camera", "ChangeLeafColorr", "red2");
		Assert.Equal(new Color(1, 0, 0), O("LeafR").renderer.material.color);
	}

	[Fact]
	public void PurpleModeSwapsPurpleAndCubeEmission() {
		Send("Camera", "SetPurple", "yes");
		Assert.True(O("Purple").particleSystem.enableEmission);
		Assert.False(O("Cubes").particleSystem.enableEmission);
		Send("Camera", "SetPurple", "no");
		Assert.False(O("Purple").particleSystem.enableEmission);
		Assert.True(O("Cubes").particleSystem.enableEmission);
	}

	[Fact]
	public void TrippyModeTurnsEmissionOnOnlyForYes() {
		Send("Camera", "SetTrippy", "yes");
		Assert.True(O("Trippy").particleSystem.enableEmission);
		Send("Camera", "SetTrippy", "maybe");
		Assert.False(O("Trippy").particleSystem.enableEmission);
	}

	[Fact]
	public void TapOnMiddleLeafSpeedsItUpAndTheSameTapAgainRestoresIt() {
		// Through the stub camera (size 5 on an 800-pixel-high screen, 0.0125 world units a
		// pixel), 240,400 maps to world (0, 0), the middle leaf's box.
		Send("Camera", "SendTouchXY", "240,400");
		Assert.Equal("ani_leafturnfast", O("LeafM").animation.playing);
		Assert.True(O("LeafPlay").collider.enabled);
		// 240,700 maps to y 3.75, outside every leaf's box of half-size 0.5, so nothing changes.
		Send("Camera", "SendTouchXY", "240,700");
		Assert.Equal("ani_leafturnfast", O("LeafM").animation.playing);
		Assert.True(O("LeafPlay").collider.enabled);
		Send("Camera", "SendTouchXY", "240,400");
		Assert.Equal("ani_leafturn", O("LeafM").animation.playing);
		Assert.False(O("LeafPlay").collider.enabled);
		InCommaDecimalLocale(() => Send("Camera", "SendTouchXY", "240.5,400.5"));
		Assert.Equal("ani_leafturnfast", O("LeafM").animation.playing);
	}

	[Fact]
	public void PlayTapOnFirstLeafPlaysAndHidesLeafPlay() {
		O("LeafPlay").renderer.enabled = true;
		Send("LeafPlay", "SendTouchXY2", "120,400");
		Assert.Equal("ani_leafturn", O("LeafPlay").animation.playing);
		Assert.False(O("LeafPlay").renderer.enabled);
		O("LeafPlay").renderer.enabled = true;
		InCommaDecimalLocale(() => Send("LeafPlay", "SendTouchXY2", "120.5,400.5"));
		Assert.False(O("LeafPlay").renderer.enabled);
	}

	[Fact]
	public void ClickOnFirstLeafStopsItAndShowsLeafPlay() {
		// 240,100 maps to y -3.75; the Cubes there have no collider, so nothing is hit.
		WallpaperHost.Click(240, 100);
		Assert.Equal("ani_leafturn", O("Leaf1").animation.playing);
		Assert.False(O("LeafPlay").renderer.enabled);
		// 120,400 maps to x -1.5, the first leaf's centre.
		WallpaperHost.Click(120, 400);
		Assert.Null(O("Leaf1").animation.playing);
		Assert.True(O("LeafPlay").renderer.enabled);
	}

	[Fact]
	public void CubesTurnEachFrameUntilRotationIsOff() {
		WallpaperHost.Frames(2);
		// Two frames at 0.02 s each with -10 degrees a second give -0.4 degrees about y.
		Assert.Equal(-2 * 10 * 0.02, O("Cubes").transform.eulerAngles.y, 4);
		Send("Cubes", "SetRotation", "false");
		WallpaperHost.Frames(5);
		Assert.Equal(-2 * 10 * 0.02, O("Cubes").transform.eulerAngles.y, 4);
	}
}
