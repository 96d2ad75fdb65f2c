// Stand-in for the Unity engine (not Unity's code): the frame loop, scene loading, keyboard, time, screen and resources.
// Engine is the stand-in's own: the example host and the tests drive the frames through it.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine {
	public static class Engine {
		public static int frame;
		public static bool quit;
		internal static string scene;
		static string pending;
		static (string name, Action build)[] scenes = { };
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		// the scenes of the build settings, in build index order
		public static void SetScenes(params (string name, Action build)[] list) { scenes = list; }

		// a new run: every object goes, kept ones too, then the scene loads
		public static void Start(string name) {
			foreach (var g in objects)
				g.Kill();
			Purge();
			frame = 0;
			quit = false;
			pending = name;
			Load();
		}

		// hold the keys for the frames (GetKeyDown on the first), then let them go for one frame
		public static void Run(int frames, params string[] keys) {
			for (int f = 0; f < frames && !quit; f++)
				Frame(keys, f == 0 ? keys : new string[0]);
			if (keys.Length > 0 && !quit)
				Frame(new string[0], new string[0]);
		}

		internal static void LoadLevel(string name) {
			if (Array.FindIndex(scenes, s => s.name == name) < 0)
				Console.WriteLine("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			else
				pending = name;
		}

		static void Load() {
			int index = Array.FindIndex(scenes, s => s.name == pending);
			foreach (var g in objects.ToArray())
				if (g.transform.parent == null && !g.kept)
					g.Kill();
			Purge();
			var kept = behaviours.ToArray();
			scene = pending;
			pending = null;
			scenes[index].build();
			foreach (var b in kept)
				b.Send("OnLevelWasLoaded", index);
		}

		static void Frame(string[] held, string[] down) {
			Input.held = held;
			Input.down = down;
			// Every frame lasts exactly 1/60 s, unlike Unity, where deltaTime is the measured
			// length of the last frame.
			Time.deltaTime = 1f / 60;
			for (int i = 0; i < behaviours.Count; i++)
				if (!behaviours[i].started && !behaviours[i].destroyed) {
					behaviours[i].started = true;
					behaviours[i].Send("Start");
				}
			// Physics steps once per frame, before Update, unlike Unity, whose fixed-timestep
			// physics can step zero or more times a frame.
			Physics();
			foreach (var b in behaviours.ToArray())
				if (b.started)
					b.Send("Update");
			foreach (var c in coroutines.ToArray())
				c.Step();
			foreach (var a in Object.FindObjectsOfType<AudioSource>())
				if (a.playing)
					a.time += Time.deltaTime;
			Purge();
			frame++;
			if (pending != null)
				Load();
		}

		// plain 2D physics: bodies fall, triggers report overlaps, solid boxes push bodies out along the shallower axis
		static void Physics() {
			var boxes = Object.FindObjectsOfType<BoxCollider2D>();
			foreach (var body in Object.FindObjectsOfType<Rigidbody2D>()) {
				body.velocity += new Vector2(0, -9.81f) * Time.deltaTime;
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
				var box = body.GetComponent<BoxCollider2D>();
				if (box == null)
					continue;
				foreach (var other in boxes.Where(o => o.gameObject != body.gameObject)) {
					Vector2 d = body.transform.position - other.transform.position;
					float ox = (box.size.x + other.size.x) / 2 - Mathf.Abs(d.x);
					float oy = (box.size.y + other.size.y) / 2 - Mathf.Abs(d.y);
					if (ox <= 0 || oy <= 0)
						continue;
					if (box.isTrigger || other.isTrigger) {
						body.gameObject.Send("OnTriggerStay2D", other);
						other.gameObject.Send("OnTriggerStay2D", box);
						continue;
					}
					if (ox < oy) {
						body.transform.position += new Vector3(Mathf.Sign(d.x) * ox, 0);
						body.velocity.x = 0;
					} else {
						body.transform.position += new Vector3(0, Mathf.Sign(d.y) * oy);
						body.velocity.y = 0;
					}
					body.gameObject.Send("OnCollisionStay2D", new Collision2D { gameObject = other.gameObject });
					other.gameObject.Send("OnCollisionStay2D", new Collision2D { gameObject = body.gameObject });
				}
			}
		}

		static void Purge() {
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
		}
	}

	public static class Application {
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return Engine.scene; } }
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 720, unlike Unity, which reports the real window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Cursor {
		public static bool visible { get; set; } = true;
	}

	public enum KeyCode { LeftShift, F1, F2, Space, Return, Backspace, Escape }

	public static class Input {
		internal static string[] held = { }, down = { };
		static string Name(KeyCode key) { return Regex.Replace(key.ToString(), "(?<=.)([A-Z])", " $1").ToLower(); }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		/// <summary>
		/// Only Submit answers, and only to return; any other button name gives false, while Unity
		/// reads buttons from the project's input settings.
		/// </summary>
		public static bool GetButtonDown(string button) { return button == "Submit" && GetKeyDown("return"); }
		public static float GetAxis(string axis) {
			// Only Vertical is read, and it jumps straight to -1, 0 or 1, unlike Unity, whose
			// keyboard axes ramp smoothly and also include Horizontal.
			if (axis != "Vertical")
				return 0;
			return (GetKey("up") || GetKey("w") ? 1 : 0) - (GetKey("down") || GetKey("s") ? 1 : 0);
		}
	}

	public static class Resources {
		// Resources/<path>.png beside the program, cut into square frames as tall as the image, left to right
		public static T[] LoadAll<T>(string path) where T : Object {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return new T[0];
			byte[] png = File.ReadAllBytes(file);
			int width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
			string sheet = Path.GetFileNameWithoutExtension(file);
			return Enumerable.Range(0, width / height).Select(i => (T)(Object)new Sprite { name = sheet + "_" + i }).ToArray();
		}
	}
}
