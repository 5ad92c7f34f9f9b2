// The scene's part and the host's: builds what the scene holds, then a scripted player runs one night.
using System;
using UnityEngine;

// The scene exists after Build, but no Start has run yet; the night's Start runs on the first
// frame of the first Engine.Run.
realfivenightgameplay night = Scene.Build();
// One step per simulated second for at most 90 seconds. The loop stops early once the retry object
// becomes active, which the tests treat as game over.
for (int t = 1; t <= 90 && !night.retry.activeSelf; t++) {
	switch (t) {
	case 2: Scene.View(1); break;// raise the monitor to camera 1
	case 5: Scene.View(3); break;
	case 8: Scene.View(0); break;// lower it
	case 10: Scene.Door1(true); break;
	case 14: Scene.Door1(false); break;
	case 17: Scene.View(1); break;// Freddy leaves camera 1 first on every route
	case 24: Scene.View(0); break;
	}
	// One second is 100 frames of 10 ms, so each scene action set above takes effect within that
	// step.
	Engine.Run(1);
	Console.WriteLine(t + "s  " + night.campower.text + "  " + night.doorpower.text + "  view: " + Scene.Texture(night.BG).name
		+ "  Freddy seen: " + night.freddy.GetComponent<Renderer>().enabled + "  game over: " + night.retry.activeSelf);
}
// Gives the engine another second and a half of frames before Escape is pressed.
Engine.Run(1.5f);
Input.Press(KeyCode.Escape);
// The key counts as down only in the first of these ten frames. loadedLevel stays -1 unless
// Application.LoadLevel is called.
Engine.Run(0.1f);
Console.WriteLine("Escape: level loaded " + Application.loadedLevel);

public static class Scene {
	public static realfivenightgameplay Build() {
		// Without this, behaviours from an earlier Build would keep getting Start and Update calls
		// alongside the new ones.
		Engine.Clear();
		realfivenightgameplay night = new GameObject().AddComponent<realfivenightgameplay>();
		night.BG = WithRenderer();
		night.map = WithRenderer();
		night.staticscreen = WithRenderer();
		night.door1 = WithRenderer();
		night.door2 = WithRenderer();
		night.freddy = WithRenderer();
		night.retry = WithRenderer();
		night.quit = WithRenderer();
		// Retry, quit and the static screen begin inactive; the tests read an active retry as game
		// over.
		night.retry.SetActive(false);
		night.quit.SetActive(false);
		night.staticscreen.SetActive(false);
		staticeffect effect = night.staticscreen.AddComponent<staticeffect>();
		effect.s1 = new Texture2D { name = "static 1" };
		effect.s2 = new Texture2D { name = "static 2" };
		// Builds 11 textures per list: index 0 is the office and indices 1 to 10 are cameras, with
		// map i beside camera i.
		for (int i = 0; i <= 10; i++) {
			night.myListBG.Add(new Texture2D { name = i == 0 ? "office" : "camera " + i });
			night.myListMap.Add(new Texture2D { name = "map " + i });
		}
		night.BG.GetComponent<Renderer>().material.SetTexture("_MainTex", night.myListBG[0]);
		// The order sets the indices the tests read: 0 and 1 are door 1 open and closed, 2 and 3
		// are door 2.
		foreach (string name in new[] { "door 1 open", "door 1 closed", "door 2 open", "door 2 closed" })
			night.myListDoor.Add(new Texture2D { name = name });
		// Every route begins at stop 1.
		night.myListRute1.AddRange(new[] { 1, 2, 3, 11 });
		night.myListRute2.AddRange(new[] { 1, 4, 5, 12 });
		night.myListRute3.AddRange(new[] { 1, 6, 7, 11 });
		night.myListRute4.AddRange(new[] { 1, 8, 9, 10, 12 });
		night.scream = night.gameObject.AddComponent<AudioSource>();
		night.campower = new GameObject().AddComponent<TextMesh>();
		night.doorpower = new GameObject().AddComponent<TextMesh>();
		return night;
	}

	/// <summary>
	/// Gives the object a Renderer, so its material can hold the texture that Scene.Texture reads
	/// back.
	/// </summary>
	static GameObject WithRenderer() {
		GameObject shown = new GameObject();
		shown.AddComponent<Renderer>();
		return shown;
	}

	// the texture that a renderer shows
	public static Texture2D Texture(GameObject shown) { return shown.GetComponent<Renderer>().material.GetTexture("_MainTex"); }

	// what the scene's buttons do: camera 0 lowers the monitor
	public static void View(int camera) {
		// For example, View(3) shows the monitor on camera 3, and View(0) hides it and sets the
		// camera state to 0.
		SaveManager.mapdisplayed = camera > 0;
		SaveManager.mapstate = camera;
		SaveManager.buttonhaspressed = true;
	}

	public static void Door1(bool closed) {
		SaveManager.door1closed = closed;
		SaveManager.buttonhaspressed = true;
	}
}
