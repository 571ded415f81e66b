// The player: a short console program that does the host's part for the scripts in src/, in place
// of Unity's player and the scenes and prefabs that are not in the project. It gives the build
// order, builds each scene's objects by name, feeds typed mouse input, runs the frames and prints
// what the GUI draws and where each object with a renderer is.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Player {

	public static readonly string[] BuildOrder = new[] {"StartScreen", "Level_Select", "Tutorial"}.Concat(Enumerable.Range(1, 25).Select(i => "Level" + i)).ToArray();

	// Part order everywhere: half plank, spring, plank, magnet, bowling ball, bolt.
	static readonly string[] Pieces = {"PlankHalf", "Spring", "Plank", "Magnet", "BowlingBall", "Bolt"};
	static readonly string[] Parts = {"HalfPlank", "Spring", "Plank", "Magnet", "Ball", "Bolt"};
	static readonly Vector2[] Sizes = {new Vector2(2, .3f), new Vector2(.6f, .6f), new Vector2(4, .3f), new Vector2(2, 2), new Vector2(.6f, .6f), new Vector2(.3f, .3f)};

	public static void Main () {
		Console.Write(Start());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {Console.Write(Run(line));}
	}

	// Loads scene 0 and runs its first frame.
	public static string Start () {
		Screen.width = 1024;
		Screen.height = 768;
		Engine.Start(BuildOrder, Build);
		Engine.Frame();
		return Print();
	}

	// One line of input: click X Y, rclick X Y, move X Y, scroll D or wait N, with GUI points
	// (y down from the top).
	public static string Run (string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float a = w.Length > 1 ? float.Parse(w[1], CultureInfo.InvariantCulture) : 0;
		float b = w.Length > 2 ? float.Parse(w[2], CultureInfo.InvariantCulture) : 0;
		switch (w.Length > 0 ? w[0] : "") {
			case "click": case "rclick": case "move":
				Input.mousePosition = new Vector3(a, Screen.height - b, 0);
				Engine.Frame(w[0] == "click" ? 0 : w[0] == "rclick" ? 1 : -1);
				break;
			case "scroll":
				Engine.Frame(-1, a);
				break;
			case "wait":
				for (int i = 0; i < a && !Engine.quit; i++) {Engine.Frame();}
				break;
			default:
				return "unknown input: " + line + "\n";
		}
		return Print();
	}

	static string Print () {
		StringBuilder s = new StringBuilder(Application.loadedLevelName + (Engine.quit ? " (quit)" : "") + "\n");
		foreach ((string kind, string text, Rect r) in Engine.drawn) {
			s.Append(kind + " \"" + (text ?? "").Replace("\n", "\\n").Replace("\t", "\\t") + "\" " + F(r.x) + " " + F(r.y) + " " + F(r.width) + " " + F(r.height) + "\n");
		}
		foreach (GameObject g in Engine.scene.Where(g => g.renderer != null)) {
			Vector3 p = g.transform.position;
			s.Append(g.name + " " + F(p.x) + " " + F(p.y) + " " + F(g.transform.eulerAngles.z) + "\n");
		}
		return s.ToString();
	}

	static string F (float f) {
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static GameObject Make (string name, float x, float y, float width = 0, float height = 0) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		if (width > 0) {g.AddComponent<SpriteRenderer>().size = new Vector2(width, height);}
		return g;
	}

	static Texture2D Tex (string name) {
		return new Texture2D(1, 1) {name = name};
	}

	static void Build (string scene) {
		GameObject cam = Make("Main Camera", 0, 0);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		if (scene == "StartScreen") {
			Make("Title", 0, 0).AddComponent<StartScreenGUI>().tex = Tex("Logo");
			return;
		}
		if (scene == "Level_Select") {
			Make("LevelSelect", 0, 0).AddComponent<LevelSelectGUI>().levNames = Enumerable.Range(1, 25).Select(i => "Level " + i).ToArray();
			return;
		}
		// The Tutorial and every level share one layout.
		Make("LevelText", 0, 0).AddComponent<LevelText>();
		GameObject goal = Make("Goal", -4.5f, -3, 2, 1.5f);
		goal.AddComponent<Collider2D>();
		InGameGUI gui = goal.AddComponent<InGameGUI>();
		gui.tex = Parts.Select(Tex).ToArray();
		gui.setObj = Enumerable.Range(0, 6).Select(Ghost).ToArray();
		gui.setRObj = Enumerable.Range(0, 6).Select(Piece).ToArray();
		gui.setC = Enumerable.Repeat(scene == "Level25" ? 30 : 3, 6).ToArray();
		gui.levelScore = 1;
		Make("NoBuild", -1, 4).AddComponent<NoBuild>();
		Make("NoBuildMarkerB", 1, -2);
		Make("BallZone", -6, 4).AddComponent<BallZone>();
		Make("BallZoneMarkerB", -3, 1);
		GameObject wall = Make("Wall", 5.5f, -2.5f, 2, 1);
		wall.AddComponent<Collider2D>();
		wall.AddComponent<DestroyOnContact>();
		GameObject fan = Make("Fan", 2.5f, -2, 1, 1);
		fan.AddComponent<Collider2D>();
		fan.AddComponent<LowSpring_Force>();
		GameObject hat = Make("Hat", 0, 0, 2, .5f);
		hat.AddComponent<Rigidbody2D>().isKinematic = true;
		hat.AddComponent<HatController>();
	}

	static GameObject Body (string name, int part) {
		GameObject g = Engine.Prefab(name);
		g.AddComponent<Rigidbody2D>().isKinematic = true;
		g.AddComponent<Collider2D>();
		g.AddComponent<SpriteRenderer>().size = Sizes[part];
		return g;
	}

	// Only half planks and balls move when GO is pressed.
	static GameObject Piece (int part) {
		GameObject g = Body(Pieces[part], part);
		g.AddComponent<CheckClick>();
		if (part == 0 || part == 2) {g.tag = "Plank";}
		if (part == 4) {g.tag = "Ball";}
		if (part == 0 || part == 4) {g.AddComponent<CheckKinem>();}
		if (part == 1) {g.AddComponent<Spring_Push>();}
		if (part == 3) {g.AddComponent<Magnet_Pull>();}
		if (part == 5) {g.AddComponent<BoltScript2>();}
		return g;
	}

	static GameObject Ghost (int part) {
		GameObject g = Body("Ghost_" + Parts[part], part);
		g.layer = 2;
		if (part == 5) {g.AddComponent<BoltScript>().tex = new[] {new Sprite {name = "Bolt"}, new Sprite {name = "BoltOn"}};}
		g.AddComponent<GhostSnap>();
		g.AddComponent<ZoneControl>();
		return g;
	}
}
