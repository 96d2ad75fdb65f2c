using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/JOBS.md, through the example's scenes, pressing keys as a user would.
public class JobTests {
	/// <summary>
	/// Engine.Start removes every object, kept ones included, so each fact starts clean even after
	/// an earlier fact loaded other scenes.
	/// </summary>
	static void Begin(string scene) {
		Scenes.Register();
		Engine.Start(scene);
		Engine.Run(1);
	}
	/// <summary>
	/// Each press takes two frames, one with space held and pressed and one with nothing held, so
	/// Slides(3) advances six frames.
	/// </summary>
	static void Slides(int count) {
		for (int i = 0; i < count; i++)
			Engine.Run(1, "space");
	}
	/// <summary>
	/// Takes the first object listed and throws IndexOutOfRangeException when there is none.
	/// </summary>
	static T One<T>() where T : Object { return Object.FindObjectsOfType<T>()[0]; }
	/// <summary>
	/// First throws InvalidOperationException when no transform has that name.
	/// </summary>
	static GameObject Named(string name) { return Object.FindObjectsOfType<Transform>().First(t => t.name == name).gameObject; }
	/// <summary>
	/// The finally block puts the old writer back even when run throws, so later facts still print
	/// to the real console.
	/// </summary>
	static string Printed(System.Action run) {
		var output = new StringWriter();
		var before = System.Console.Out;
		System.Console.SetOut(output);
		try {
			run();
		} finally {
			System.Console.SetOut(before);
		}
		return output.ToString();
	}
	/// <summary>
	/// The range is inclusive: Near(11, y) passes for any y from 10.99 to 11.01.
	/// </summary>
	static void Near(float expected, float actual, float tolerance = 0.01f) { Assert.InRange(actual, expected - tolerance, expected + tolerance); }
	/// <summary>
	/// Colours match when all four channels print the same to three decimals, so 0.2501 and 0.2499
	/// both read as 0.250 and pass.
	/// </summary>
	static void SameColor(Color expected, Color actual) { Assert.Equal(expected.ToString(), actual.ToString()); }

	[Fact]
	public void Menu_moves_wraps_and_acts_on_the_highlight() {
		Begin("menu");
		// Single throws unless exactly one item is selected, so each check also proves that no two
		// items are highlighted together.
		string Highlighted() { return Object.FindObjectsOfType<MENUITEM>().Single(i => i.selected).name; }
		Assert.Equal("start", Highlighted());
		Engine.Run(1, "up");
		Assert.Equal("quit", Highlighted());
		Engine.Run(1, "down");
		Assert.Equal("start", Highlighted());
		// Choosing start is expected to request MainScene, which is not registered, so LoadLevel
		// prints the build-settings message and the menu stays loaded.
		Assert.Contains("Level 'MainScene' (-1) couldn't be loaded", Printed(() => Engine.Run(1, "return")));
		Assert.Equal("menu", Application.loadedLevelName);
		// Two downs from start reach the item expected to load present.
		Engine.Run(1, "down");
		Engine.Run(1, "down");
		Engine.Run(1, "return");
		Assert.Equal("present", Application.loadedLevelName);
		Begin("menu");
		Engine.Run(1, "up");
		Engine.Run(1, "return");
		// Once quit is set, Run and the host loop stop running frames.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Navigation_steps_clamps_and_loads() {
		Begin("level1");
		Slides(3);
		Assert.Equal(3, navigation.slide);
		Engine.Run(1, "escape");
		Assert.Equal(0, navigation.slide);
		// Backspace at slide 0 must leave it at 0, so the slide number does not go below zero.
		Engine.Run(1, "backspace");
		Assert.Equal(0, navigation.slide);
		Slides(2);
		// A single press of z and of c is expected to leave saturation and exposure at 0.9.
		Engine.Run(1, "z");
		Engine.Run(1, "c");
		Near(0.9f, navigation.gcsaturation);
		Near(0.9f, navigation.gcexposure);
		// Twelve presses with z and v held together push both values to their ends, so saturation
		// must stop at 0 and exposure at 1.
		for (int i = 0; i < 12; i++)
			Engine.Run(1, "z", "v");
		Assert.Equal(0, navigation.gcsaturation);
		Assert.Equal(1, navigation.gcexposure);
		Begin("firstslide");
		Engine.Run(1, "f2");
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Fact]
	public void Level_texts_type_out_and_stop_at_22() {
		Begin("level1");
		Slides(2);
		// Forty idle frames give the typed text time to finish before it is compared.
		Engine.Run(40);
		Assert.Equal("COLORS!? (100% saturation)", Named("text").GetComponent<TextMesh>().text);
		Engine.Run(1, "z");
		Engine.Run(40);
		Assert.Equal("COLORS!? (90% saturation)", Named("text").GetComponent<TextMesh>().text);
		// The side info reads the current slide over the last one, which is 22.
		Assert.Equal("(2/22)", Named("sideinfo").GetComponent<TextMesh>().text);
		// From slide 2, twenty-two presses would pass 22, so the slide must stay at 22.
		Slides(22);
		Assert.Equal(22, navigation.slide);
	}

	[Fact]
	public void Intro_slides_show_texts_screenshots_and_lead_to_the_level() {
		Begin("firstslide");
		Engine.Run(60);
		Assert.Equal("(or... \"How to Make Cool Art with No Talent\")", Named("text").GetComponent<TextMesh>().text);
		var planeter = Named("planeter").transform;
		// The screenshot starts at scale 0 and is expected to grow to nearly 1 within 20 frames
		// once slide 4 is shown, then shrink back on the next slide.
		Assert.Equal(0, planeter.localScale.x);
		Slides(4);
		Engine.Run(20);
		Assert.InRange(planeter.localScale.x, 0.95f, 1);
		var toggle = Named("animation").GetComponent<SCON>();
		Assert.Equal("anim0", toggle.ANIMNAME);
		Assert.Equal(1, toggle.Scale.x);
		Engine.Run(1, "z");
		// One z press switches the animation from anim0 to anim1.
		Assert.Equal("anim1", toggle.ANIMNAME);
		Slides(1);
		Engine.Run(20);
		Assert.InRange(planeter.localScale.x, 0, 0.05f);
		// Fourteen more presses go past the last intro slide, which must load level1.
		Slides(14);
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Fact]
	public void The_guy_stands_walks_jumps_and_resets() {
		Begin("level1");
		// Thirty frames let the guy fall and settle, expected to rest at a height of 11.
		Engine.Run(30);
		var guy = Named("guy");
		Near(11, guy.transform.position.y);
		Engine.Run(30, "d");
		Assert.InRange(guy.transform.position.x, 12, 13);
		Engine.Run(10, "w");
		Assert.InRange(guy.transform.position.y, 11.4f, 12);
		var body = guy.GetComponent<Rigidbody2D>();
		float rising = body.velocity.y;
		// Gravity takes 9.81/60, about 0.16, off the vertical speed each frame, so one more frame
		// must leave it lower than the speed read before.
		Engine.Run(1, "w");
		Assert.True(body.velocity.y < rising);
		Engine.Run(80);
		Near(11, guy.transform.position.y);
		// Return puts the guy back at (10, 11); y gets a wider tolerance because gravity moves him
		// a little in the frames after the reset.
		Engine.Run(1, "return");
		Near(10, guy.transform.position.x);
		Near(11, guy.transform.position.y, 0.05f);
	}

	[Fact]
	public void The_level_gains_colour_moon_and_wobble() {
		Begin("level1");
		Slides(2);
		Engine.Run(1);
		var tile = One<tile>().GetComponent<SCON>();
		// The tile's colour must be the hue wheel at 0.1 past the current base, with the current
		// saturation and exposure.
		SameColor(COLBOT.GENCOLOR(0.1f + navigation.gcbase, navigation.gcsaturation, navigation.gcexposure), tile.GetColor(0));
		Assert.Equal(1, tile.Scale.x);
		SameColor(COLBOT.GENCOLOR(0.7f, 0.5f, 0.3f), One<Camera>().backgroundColor);
		Slides(5);
		Engine.Run(30);
		var moon = One<moon>().GetComponent<SCON>();
		// At slide 7 the moon is expected to be hidden at scale near 0, then grow to nearly 1 by
		// slide 8.
		Assert.InRange(moon.Scale.x, 0, 0.05f);
		Slides(1);
		Engine.Run(60);
		Assert.InRange(moon.Scale.x, 0.95f, 1);
		Slides(3);
		Engine.Run(30);
		// By slide 11 the moon must have moved away from (15, 12.8).
		Assert.True(((Vector2)moon.transform.position - new Vector2(15, 12.8f)).magnitude > 0.01f);
		var tree = Named("tree").GetComponent<SCON>();
		Near(0, tree.Rotation.x);
		Engine.Run(40, "a");
		float swing = 0;
		// Samples the tree's swing before each of 30 idle frames and keeps the largest magnitude,
		// since the swing may cross zero at the moment it is read.
		for (int i = 0; i < 30; i++, Engine.Run(1))
			swing = System.Math.Max(swing, Mathf.Abs(tree.Rotation.x));
		Assert.True(swing > 0.1f);
	}

	[Fact]
	public void Outlines_from_slide_16_but_not_on_stars() {
		Begin("level1");
		Slides(16);
		Engine.Run(30);
		// Counts only enabled child renderers named outlineSprite, so hidden outline sprites are
		// not counted.
		int Outlined(GameObject g) { return g.GetComponent<SCON>().GetComponentsInChildren<SpriteRenderer>().Count(r => r.name == "outlineSprite" && r.enabled); }
		Assert.Equal(8, Outlined(One<tile>().gameObject));
		Assert.Equal(0, Outlined(One<star>().gameObject));
		Near(1.5f, One<tile>().GetComponent<OUTLINES>().thickness);
	}

	[Fact]
	public void Camera_zooms_shakes_rotates_and_knows_the_view() {
		Begin("level1");
		var camera = One<Camera>();
		// The camera starts at an orthographic size of 3.6; holding left shift with q for 60
		// frames must widen it past 3.7.
		Near(3.6f, camera.orthographicSize);
		Engine.Run(60, "left shift", "q");
		Assert.True(camera.orthographicSize > 3.7f);
		Assert.True(CAM.ONSCREEN(new Vector2(12, 11)));
		Assert.False(CAM.ONSCREEN(new Vector2(20, 10)));
		Assert.Equal(Vector2.zero, CAM.DIRECTIONTOSCREEN(new Vector2(12, 11)));
		Near(-1, CAM.DIRECTIONTOSCREEN(new Vector2(30, 10), 0, 0, true).x);
		// Distance between the camera and where CAM places it without shake, so it measures only
		// the shake offset.
		float Off() { return (((Vector2)camera.transform.position) - (CAM.position + CAM.drunk)).magnitude; }
		CAM.SHAKE(1);
		Engine.Run(10);
		Assert.True(Off() > 0.05f);
		// After 200 more frames the shake must have died down to under 0.01.
		Engine.Run(200);
		Assert.True(Off() < 0.01f);
		Near(0, camera.transform.rotation.eulerAngles.z);
		CAM.SETROTATION(new Vector2(1, 0));
		Engine.Run(200);
		// A rotation target of (1, 0) is expected to turn the camera to 270 degrees, within 1
		// degree, after 200 frames.
		Near(270, camera.transform.rotation.eulerAngles.z, 1);
	}

	[Fact]
	public void Sprite_animation_steps_wraps_offsets_and_reports_missing_sheets() {
		Begin("menu");
		var scon = new GameObject("sheet").AddComponent<SCON>();
		// Needs Resources/sprites.png beside the tests, because LoadAll returns an empty array
		// when the file is missing.
		scon.SetupScon("sprites", 0, 1, 16, 2, 1);
		scon.AddAnimation("count", 10, 3, false);
		Engine.Run(4);
		Assert.Equal("sprites_10", scon.Renderers[0].sprite.name);
		Engine.Run(1);
		Assert.Equal("sprites_11", scon.Renderers[0].sprite.name);
		// The second renderer is expected to run 16 frames further along the sheet: 11 + 16 = 27.
		Assert.Equal("sprites_27", scon.Renderers[1].sprite.name);
		// Eight more frames must wrap the three-frame animation back to its first frame,
		// sprites_10.
		Engine.Run(8);
		Assert.Equal("sprites_10", scon.Renderers[0].sprite.name);
		var missing = new GameObject("missing").AddComponent<SCON>();
		// LoadAll finds no nothing.png and returns no sprites, so the script is expected to print
		// a warning and leave the renderer's sprite null.
		Assert.Contains("couldn't load sprites in 'nothing'", Printed(() => missing.SetupScon("nothing", 0)));
		missing.AddAnimation("idle", 0, 2);
		Engine.Run(10);
		Assert.Null(missing.Renderers[0].sprite);
	}

	[Fact]
	public void Logo_letters_fly_in_grow_and_are_thrown_back() {
		Begin("present");
		var letter = One<SplashLetter>().transform;
		// Letters start more than 50 units from (8, 10) and must arrive within 0.1 of it at full
		// scale within 400 frames.
		Assert.True(((Vector2)letter.position - new Vector2(8, 10)).magnitude > 50);
		Engine.Run(400);
		Assert.True(((Vector2)letter.position - new Vector2(8, 10)).magnitude < 0.1f);
		Assert.InRange(letter.GetComponent<SCON>().Scale.x, 0.99f, 1.01f);
		// Backspace must throw the letter back to within 5 of the origin at almost no scale.
		Engine.Run(1, "backspace");
		Assert.True(((Vector2)letter.position).magnitude < 5);
		Assert.True(letter.GetComponent<SCON>().Scale.x < 0.1f);
	}

	[Fact]
	public void Music_plays_on_across_scenes() {
		Begin("menu");
		Engine.Run(30);
		var music = One<AudioSource>();
		Engine.Run(1, "down");
		Engine.Run(1, "down");
		float played = music.time;
		Engine.Run(1, "return");
		Assert.Equal("present", Application.loadedLevelName);
		// Single together with Same shows that the music object survived the load and that the new
		// scene added no second source.
		Assert.Same(music, Object.FindObjectsOfType<AudioSource>().Single());
		// Frame adds deltaTime to the time of each source marked playing, so the time must have
		// grown since before the load.
		Assert.True(music.time > played);
		MUSIC.SetVolume(0.5f);
		Engine.Run(1);
		// The new volume must be on the source one frame after SetVolume.
		Assert.Equal(0.5f, music.volume);
	}

	[Fact]
	public void Ignorant_child_keeps_its_size() {
		Begin("firstslide");
		Slides(4);
		Engine.Run(5);
		var child = One<IGNORANTCHILD>().transform;
		// The child's scale times its parent's must stay near 1 while the parent grows, so its
		// size in the world stays steady.
		Assert.InRange(child.localScale.x * child.parent.localScale.x, 0.9f, 1.1f);
	}

	[Fact]
	public void Gencolor_walks_the_hue_wheel() {
		// Five hues, 0.2 apart, each checked against the full-strength colour expected for it.
		SameColor(new Color(1, 0.25f, 0), COLBOT.GENCOLOR(0.05f));
		SameColor(new Color(0.75f, 1, 0), COLBOT.GENCOLOR(0.25f));
		SameColor(new Color(0, 0.75f, 0.25f), COLBOT.GENCOLOR(0.45f));
		SameColor(new Color(0.25f, 0, 1), COLBOT.GENCOLOR(0.65f));
		SameColor(new Color(1, 0, 0.75f), COLBOT.GENCOLOR(0.85f));
		// Saturation 0 gives plain grey at the exposure 0.5 whatever the hue, and the fourth
		// argument becomes the alpha, 0.3.
		SameColor(new Color(0.5f, 0.5f, 0.5f, 0.3f), COLBOT.GENCOLOR(0.3f, 0, 0.5f, 0.3f));
	}
}
