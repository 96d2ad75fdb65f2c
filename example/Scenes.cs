/*
 * Builds each scene's objects in code. Register hands the four builder methods to Engine.SetScenes
 * under their scene names, and each builder creates a camera, the scene's objects and a music
 * object through Make. Make places an object before adding its components, and the stub's
 * AddComponent sends Awake at once. So each script's Awake sees the position and the components
 * listed before it, but not fields assigned after Make or AddComponent returns.
 */
using System;
using UnityEngine;

// What Unity's scene files would hold, built in code: each scene's objects, their scripts and the fields an inspector sets.
public static class Scenes {
	public static void Register() {
		// These names are what Engine.Start is given; Program starts "menu" when it gets no
		// argument.
		Engine.SetScenes(("menu", Menu), ("present", Present), ("firstslide", FirstSlide), ("level1", Level1));
	}

	/// <summary>
	/// Components are added in the order given, so a script listed later can find the earlier ones
	/// during its Awake, but not the reverse; a type carrying RequireComponent first pulls in its
	/// required types.
	/// </summary>
	static GameObject Make(string name, float x, float y, params Type[] components) {
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y);
		foreach (var c in components)
			g.AddComponent(c);
		return g;
	}
	/// <summary>
	/// Returns the camera object so Level1 can add its own scripts to it.
	/// </summary>
	static GameObject Camera() { return Make("Main Camera", 0, 0, typeof(Camera), typeof(CAM)); }
	static void Navigation() { Make("navigation", 0, 0, typeof(navigation)); }
	static void Text(string name, float x, float y, Type script) { Make(name, x, y, typeof(TextMesh), typeof(basescript), typeof(TEXTOBJECT), script); }
	static void Music() { Make("music", 0, 0, typeof(AudioSource), typeof(MUSIC)); }

	static void Menu() {
		Camera();
		var menu = new GameObject("menu");
		string[] items = { "start", "Start", "endless", "Endless", "presentation", "Presentation", "helping_hand", "Helping hand", "quit", "Quit" };
		// items holds pairs of object name and display name, so i steps by 2 and items[i + 1] is
		// the label for items[i].
		for (int i = 0; i < items.Length; i += 2) {
			var item = new GameObject(items[i]);
			item.transform.parent = menu.transform;
			// The offset uses the array index, which steps by 2, so the five entries sit at local
			// y 0, -0.5, -1, -1.5 and -2 under the menu parent.
			item.transform.localPosition = new Vector3(0, -0.25f * i);
			item.AddComponent<TextMesh>();
			var names = item.AddComponent<NAMEUPDATER>();
			names.itemname = items[i];
			names.displayname = items[i + 1];
			item.AddComponent<MENUITEM>();
		}
		// MENU and menulogic go on the parent only after every item exists, so their Awake already
		// has all five children under it.
		menu.AddComponent<MENU>();
		menu.AddComponent<menulogic>();
		Music();
	}

	static void Present() {
		Camera();
		Navigation();
		string[] letters = { "D", "I", "dot", "TT", "O" };
		// x and y run parallel to letters: letter i goes to (x[i], y[i]), so "dot" lands at (9,
		// 11), one unit above "I" at (9, 10).
		float[] x = { 8, 9, 9, 10.5f, 12 }, y = { 10, 10, 11, 10, 10 };
		for (int i = 0; i < letters.Length; i++)
			Make(letters[i], x[i], y[i], typeof(SCON)).AddComponent<SplashLetter>().letter = letters[i];
		Music();
	}

	/// <summary>
	/// These fields are set after AddComponent has already sent Awake, so an Awake of screenshot or
	/// animatedscreenshot still sees their default values.
	/// </summary>
	static void Screenshot(GameObject g, int slide, int animstart, int frames) {
		g.AddComponent<screenshot>().slide = slide;
		var shot = g.AddComponent<animatedscreenshot>();
		shot.spritesheet = "sprites";
		shot.animstart = animstart;
		shot.frames = frames;
		shot.framejump = 6;
		shot.color1 = Color.white;
		shot.color2 = Color.grey;
		shot.layer = -50;
	}

	static void FirstSlide() {
		Camera();
		Navigation();
		Text("text", 10, 12.5f, typeof(firstslide));
		var planeter = Make("planeter", 10, 9.5f, typeof(basescript), typeof(SCON));
		Screenshot(planeter, 4, 5, 4);
		var label = new GameObject("label");
		label.transform.parent = planeter.transform;
		label.AddComponent<IGNORANTCHILD>();
		// planeter, hets and animation share one position and differ in the slide number given to
		// screenshot: 4, 6 and 9.
		var hets = Make("hets", 10, 9.5f, typeof(basescript), typeof(SCON));
		Screenshot(hets, 6, 15, 6);
		hets.AddComponent<fixedexposure>();
		var animation = Make("animation", 10, 9.5f, typeof(basescript), typeof(SCON));
		animation.AddComponent<screenshot>().slide = 9;
		var toggle = animation.AddComponent<toggleanimation>();
		toggle.spritesheet = "sprites";
		toggle.animstart = 15;
		toggle.frames = 6;
		toggle.framejump = 6;
		toggle.color1 = Color.white;
		toggle.color2 = Color.grey;
		toggle.layer = -50;
		Music();
	}

	static void Level1() {
		var camera = Camera();
		camera.AddComponent<basescript>();
		camera.AddComponent<GameControls>();
		Navigation();
		Text("text", 10, 13, typeof(presentationMessages));
		Text("sideinfo", 15.5f, 13.3f, typeof(sideinfo));
		Make("guy", 10, 11, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(SCON), typeof(basescript)).AddComponent<guy>().jumpheight = 300;
		// One tile per whole x from 4 to 16, 13 in all, forming the floor at y 10 under the guy
		// placed at (10, 11).
		for (int x = 4; x <= 16; x++)
			Make("tile", x, 10, typeof(BoxCollider2D), typeof(SCON), typeof(basescript), typeof(tile));
		float[] trees = { 7, 13 };
		for (int i = 0; i < trees.Length; i++) {
			var tree = Make("tree", trees[i], 12, typeof(BoxCollider2D), typeof(SCON), typeof(basescript));
			tree.GetComponent<BoxCollider2D>().isTrigger = true;
			tree.GetComponent<BoxCollider2D>().size = new Vector2(1, 2);
			// For i = 0 this gives height scale 1.2 and animstart 25 at x 7; for i = 1, height
			// scale 1.4 and animstart 29 at x 13.
			tree.transform.localScale = new Vector3(1, 1.2f + 0.2f * i, 1);
			var script = tree.AddComponent<treescript>();
			script.spritesheet = "sprites";
			script.animstart = 25 + 4 * i;
		}
		foreach (float x in new float[] { 5, 9, 14 })
			Make("star", x, 13.2f, typeof(SCON), typeof(basescript), typeof(star));
		foreach (float x in new float[] { 6, 11.5f })
			Make("gravle", x, 10.6f, typeof(SCON), typeof(basescript), typeof(gravle));
		Make("cloud", 8, 12.8f, typeof(SCON), typeof(basescript), typeof(cloud));
		for (int i = 0; i < 2; i++) {
			// Two grass objects at x 8.5 and 12, each given its index 0 or 1 as anim.
			var grass = Make("grass", 8.5f + 3.5f * i, 11.9f, typeof(BoxCollider2D), typeof(SCON), typeof(basescript));
			grass.GetComponent<BoxCollider2D>().isTrigger = true;
			grass.AddComponent<grass>().anim = i;
		}
		Make("moon", 15, 12.8f, typeof(SCON), typeof(basescript), typeof(moon));
		Make("overlay", 0, 0, typeof(SpriteRenderer), typeof(basescript), typeof(overlaycolor));
		Music();
	}
}
