using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The example host: loads a scene, then reads lines of keys from standard input, runs the frames and prints what is on screen.
//   keys [N]  hold the keys (Unity key names joined by +, e.g. left shift+q) for N frames, then let them go
//   N         run N frames with no key
static class Program {
	static void Main(string[] args) {
		Scenes.Register();
		Engine.Start(args.Length > 0 ? args[0] : "menu");
		Print();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			bool counted = int.TryParse(words[^1], out int frames);
			string keys = string.Join(" ", counted ? words[..^1] : words);
			Engine.Run(counted ? frames : 1, keys.Length == 0 ? new string[0] : keys.Split('+'));
			Print();
		}
	}

	static string Number(float f) { return f.ToString("F2", CultureInfo.InvariantCulture); }

	static void Print() {
		Console.WriteLine("== " + Application.loadedLevelName + " slide " + navigation.slide + " frame " + Engine.frame);
		foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null || t.GetComponent<TextMesh>() != null)) {
			string s = (t.parent == null ? "" : "  ") + t.name + " " + (Vector2)t.position;
			if (t.localScale.x != 1 || t.localScale.y != 1)
				s += " scale " + (Vector2)t.localScale;
			var text = t.GetComponent<TextMesh>();
			if (text != null)
				s += " \"" + text.text.Replace("\n", "\\n") + "\" " + text.color;
			var camera = t.GetComponent<Camera>();
			if (camera != null)
				s += " background " + camera.backgroundColor + " size " + Number(camera.orthographicSize) + " angle " + Number(t.rotation.eulerAngles.z);
			var scon = t.GetComponent<SCON>();
			var sprite = t.GetComponent<SpriteRenderer>();
			if (scon != null && scon.Renderers != null && scon.Renderers.Length > 0) {
				var first = scon.Renderers[0];
				s += " " + scon.ANIMNAME + " " + (first.sprite == null ? "-" : first.sprite.name) + " " + first.color + " scale " + (Vector2)first.transform.localScale;
			} else if (sprite != null)
				s += " " + sprite.color;
			var outlines = t.GetComponent<OUTLINES>();
			if (outlines != null && outlines.thickness > 0.001f)
				s += " outline " + Number(outlines.thickness);
			var audio = t.GetComponent<AudioSource>();
			if (audio != null)
				s += " time " + Number(audio.time) + " volume " + Number(audio.volume);
			Console.WriteLine(s);
		}
	}
}
