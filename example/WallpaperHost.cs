// Plays the host app's part on the engine stand-in: builds the wallpaper scene in code (textures
// are blank placeholders), hands each line's message to its object, runs frames and prints the scene.
using System;
using System.Globalization;
using UnityEngine;

public static class WallpaperHost {
	/// <summary>Empties the scene and builds the wallpaper's objects on a 480 x 800 screen.</summary>
	public static void BuildScene() {
		GameObject.scene.Clear();
		Screen.width = 480;
		Screen.height = 800;
		Time.deltaTime = 0.02f;
		GameObject cam = Make("Camera", "MainCamera", new Vector3(0, 0, -10));
		cam.AddComponent<Camera>();
		HomeSwitch home = cam.AddComponent<HomeSwitch>();
		for (int i = 1; i <= 10; i++)
			typeof(HomeSwitch).GetField("texturewallpaper" + i).SetValue(home, new Texture { name = "wallpaper" + i });
		Make("Wallpaper", "WPTag", new Vector3(0, 0, 10)).AddComponent<Renderer>();
		GameObject cubes = Make("Cubes", "LightemitTag", new Vector3(0, -3, 2));
		cubes.AddComponent<Renderer>();
		cubes.AddComponent<ParticleSystem>();
		cubes.AddComponent<Rotate>().isEnabled = true;
		GameObject purple = Make("Purple", "PurpleTag", new Vector3(0, 3, 2));
		purple.AddComponent<ParticleSystem>().enableEmission = false;
		purple.AddComponent<Purple>();
		Make("Trippy", "TrippyTag", new Vector3(0, 3, 2)).AddComponent<ParticleSystem>().enableEmission = false;
		GameObject leaf1 = Leaf("Leaf1", "Leaf1tTag", -1.5f);
		home.LeafStopAni = Leaf("LeafM", "LeafmTag", 0);
		Leaf("LeafR", "LeafrTag", 1.5f);
		GameObject play = Make("LeafPlay", "LeafPlay", new Vector3(0, 0, -1));
		play.AddComponent<Renderer>().enabled = false;
		play.AddComponent<Collider>().enabled = false;
		play.AddComponent<Animation>();
		play.AddComponent<Touchleafplay>();
		home.LeafPlayenable = play;
		leaf1.AddComponent<Touchleaf>().LeafPlayenable = play;
	}

	static GameObject Make(string name, string tag, Vector3 position) {
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = position;
		return o;
	}

	static GameObject Leaf(string name, string tag, float x) {
		GameObject leaf = Make(name, tag, new Vector3(x, 0, 0));
		leaf.AddComponent<Renderer>();
		leaf.AddComponent<Collider>();
		leaf.AddComponent<Animation>().Play("ani_leafturn");
		return leaf;
	}

	/// <summary>Runs frames: Update on every object, then LateUpdate on every object.</summary>
	public static void Frames(int count) {
		for (int i = 0; i < count; i++) {
			foreach (GameObject o in GameObject.scene.ToArray())
				o.SendMessage("Update");
			foreach (GameObject o in GameObject.scene.ToArray())
				o.SendMessage("LateUpdate");
		}
	}

	/// <summary>Presses the mouse button at x,y (bottom-origin) for one frame.</summary>
	public static void Click(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.buttonDown = true;
		Frames(1);
		Input.buttonDown = false;
	}

	static string Describe(GameObject o) {
		string s = o.name;
		if (o.GetComponent<Camera>() != null)
			s += " x=" + o.transform.position.x.ToString("0.###", CultureInfo.InvariantCulture);
		if (o.GetComponent<Rotate>() != null)
			s += " rotation=" + o.transform.eulerAngles;
		if (o.renderer != null)
			s += " color=" + o.renderer.material.color + " texture=" + (o.renderer.material.mainTexture?.name ?? "none") + " renderer=" + OnOff(o.renderer.enabled);
		if (o.particleSystem != null)
			s += " emission=" + OnOff(o.particleSystem.enableEmission);
		if (o.animation != null)
			s += " clip=" + (o.animation.playing ?? "none");
		if (o.collider != null)
			s += " collider=" + OnOff(o.collider.enabled);
		return s;
	}

	static string OnOff(bool on) { return on ? "on" : "off"; }

	/// <summary>
	/// Reads "object method [message]", "frames N" or "click X,Y" lines until input ends, and
	/// prints the scene after each.
	/// </summary>
	static void Main() {
		BuildScene();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				continue;
			Console.WriteLine("> " + line);
			try {
				if (w[0] == "frames" && w.Length > 1) {
					Frames(int.Parse(w[1]));
				} else if (w[0] == "click" && w.Length > 1) {
					string[] xy = w[1].Split(',');
					Click(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
				} else {
					GameObject o = GameObject.Find(w[0]);
					if (o == null || w.Length < 2 || !o.SendMessage(w[1], w.Length > 2 ? w[2] : null))
						Console.WriteLine("no such object or method: " + line);
				}
			} catch (Exception e) {
				// The engine logs a script's exception and goes on.
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
			foreach (GameObject o in GameObject.scene)
				Console.WriteLine("  " + Describe(o));
		}
	}
}
