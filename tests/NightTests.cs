/*
 * Each test checks the scripted scene from Scene.Build against its own timeline of simulated
 * seconds. xUnit builds a new NightTests for every test, so the field initializers give each test
 * a fresh scene and an empty ad log. The SaveManager statics and the engine clock carry over
 * between tests. Only the game's Start clears part of that state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// one class: the tests share the game's static state and run one after another, each from a fresh scene
public class NightTests {
	/// <summary>
	/// Scene.Build empties the engine's behaviour and invoke lists first, so behaviours from an
	/// earlier test's scene get no more calls.
	/// </summary>
	realfivenightgameplay night = Scene.Build();
	StringWriter ads = new StringWriter();

	/// <summary>
	/// The ad stubs write to Console, so redirecting it lets a test read which ad requests were
	/// made.
	/// </summary>
	public NightTests() { Console.SetOut(ads); }

	/// <summary>
	/// Gives all four route lists the same stops, so the test's timing holds whichever route the
	/// game picks.
	/// </summary>
	void Routes(params int[] route) {
		foreach (var rute in new[] { night.myListRute1, night.myListRute2, night.myListRute3, night.myListRute4 }) {
			rute.Clear();
			rute.AddRange(route);
		}
	}

	[Fact]
	public void StartResetsTheNight() {
		// Dirty state left from other tests; one 10 ms frame (Ms(0.01) = 10) is enough for Start
		// to run and reset it.
		SaveManager.door1closed = SaveManager.mapdisplayed = true;
		SaveManager.mapstate = 3;
		SaveManager.camerapower = SaveManager.doorpower = 5;
		Engine.Run(0.01f);
		Assert.False(SaveManager.door1closed || SaveManager.door2closed || SaveManager.mapdisplayed);
		Assert.Equal(0, SaveManager.mapstate);
		Assert.Equal("Camera power 100%", night.campower.text);
		Assert.Equal("Door power 100%", night.doorpower.text);
	}

	[Fact]
	public void DoorsDrainAndRecoverPower() {
		// Five frames first, so the game's Start has already run and cannot undo the door settings
		// that follow.
		Engine.Run(0.05f);
		Scene.Door1(true);
		SaveManager.door2closed = true;
		// Expects two points lost over 0.3 s with both doors closed, then one more over 0.3 s with
		// only door 1 closed.
		Engine.Run(0.3f);
		Assert.Equal(98, SaveManager.doorpower);
		SaveManager.door2closed = false;
		Engine.Run(0.3f);
		Assert.Equal(97, SaveManager.doorpower);
		Assert.Equal(night.myListDoor[1], Scene.Texture(night.door1));
		Scene.Door1(false);
		Engine.Run(3);
		Assert.Equal(100, SaveManager.doorpower);
		Scene.Door1(true);
		// With door 1 closed and power down to 1, the test expects the door to reopen and both
		// doors to show their open textures.
		SaveManager.doorpower = 1;
		Engine.Run(0.3f);
		Assert.False(SaveManager.door1closed);
		Assert.Equal(night.myListDoor[0], Scene.Texture(night.door1));
		Assert.Equal(night.myListDoor[2], Scene.Texture(night.door2));
	}

	[Fact]
	public void MonitorShowsCamerasAndDrainsCameraPower() {
		Engine.Run(0.05f);
		Scene.View(3);
		Engine.Run(0.3f);
		Assert.Equal(night.myListBG[3], Scene.Texture(night.BG));
		Assert.Equal(night.myListMap[3], Scene.Texture(night.map));
		Assert.True(night.staticscreen.activeSelf);
		Assert.False(night.door1.activeSelf || night.door2.activeSelf);
		Assert.Equal(99, SaveManager.camerapower);
		SaveManager.mapdisplayed = false;
		SaveManager.buttonhaspressed = true;
		Engine.Run(0.3f);
		Assert.Equal(night.myListBG[0], Scene.Texture(night.BG));
		Assert.True(night.door1.activeSelf && !night.staticscreen.activeSelf);
		Assert.Equal(100, SaveManager.camerapower);
		Scene.View(3);
		// Camera power nearly gone, so the test expects the office view after 0.3 s even though
		// camera 3 was chosen.
		SaveManager.camerapower = 1;
		Engine.Run(0.3f);
		Assert.Equal(night.myListBG[0], Scene.Texture(night.BG));
	}

	[Fact]
	public void FreddyWalksToTheDoors() {
		Routes(2, 11);
		Engine.Run(0.05f);
		Scene.View(2);
		// After 16.5 s Freddy is not yet visible on camera 2; 0.4 s later he is.
		Engine.Run(16.5f);
		Assert.False(night.freddy.GetComponent<Renderer>().enabled);
		Engine.Run(0.4f);
		Assert.True(night.freddy.GetComponent<Renderer>().enabled);
		Scene.View(0);
		Scene.Door1(true);
		Engine.Run(14);
		Assert.False(night.retry.activeSelf);
		Scene.View(2);
		Scene.Door1(false);
		Engine.Run(16);
		Assert.True(night.freddy.GetComponent<Renderer>().enabled);
		Scene.View(0);
		Engine.Run(13.5f);
		Assert.True(night.scream.isPlaying && night.retry.activeSelf && night.quit.activeSelf);
		Assert.Equal(night.myListBG[0], Scene.Texture(night.BG));
		// No ad at the moment of game over; the next second must bring the AdColony video.
		Assert.DoesNotContain("AdColony", ads.ToString());
		Engine.Run(1);
		Assert.Contains("AdColony video ad", ads.ToString());
	}

	[Fact]
	public void EverySixthViewAsksForAnAdUntilGameOver() {
		Routes(11);
		Engine.Run(0.05f);
		// Each press lasts two frames (20 ms); the log must stay empty through the fifth press and
		// hold exactly one line from one network after the sixth.
		for (int i = 1; i <= 6; i++) {
			Assert.Equal("", ads.ToString());
			SaveManager.buttonhaspressed = true;
			Engine.Run(0.02f);
		}
		Assert.Matches("^(AdColony video ad|AppLovin interstitial ad|StartApp ad)[^\n]*\n$", ads.ToString());
		Engine.Run(18);
		Assert.True(night.retry.activeSelf);
		// Clears the log so the presses after game over can be checked for producing no ad at all.
		ads.GetStringBuilder().Clear();
		for (int i = 1; i <= 6; i++) {
			SaveManager.buttonhaspressed = true;
			Engine.Run(0.02f);
		}
		Assert.Equal("", ads.ToString());
	}

	[Fact]
	public void EscapeShowsAnAdAndGoesToTheMenu() {
		Engine.Run(0.05f);
		Input.Press(KeyCode.Escape);
		// Input.Press marks the key down only for the next frame, and 0.01 s is exactly that one
		// frame.
		Engine.Run(0.01f);
		Assert.Contains("AdColony video ad", ads.ToString());
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void StaticFlickers() {
		// The static screen starts inactive, yet its textures are expected to alternate at 0.25 s,
		// 0.45 s and 0.65 s.
		staticeffect effect = night.staticscreen.GetComponent<staticeffect>();
		Engine.Run(0.25f);
		Assert.Equal(effect.s1, Scene.Texture(night.staticscreen));
		Engine.Run(0.2f);
		Assert.Equal(effect.s2, Scene.Texture(night.staticscreen));
		Engine.Run(0.2f);
		Assert.Equal(effect.s1, Scene.Texture(night.staticscreen));
	}
}
