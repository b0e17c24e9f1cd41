using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: loads the scenes and feeds them a player's input, one typed command a line.
/// </summary>
public static class Host {
	public static void Start () {
		Scenes.Register ();
		Engine.sceneLoaded = name => Console.WriteLine ("Scene " + name);
		Engine.Load ("menu");
	}

	public static void Do (string line) {
		string[] w = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try {
			switch (w [0]) {
			case "frames":
				for (int i = Number<int> (w [1]); i > 0; i--) Engine.Frame (0.02f);
				return;
			case "click": Click (w); return;
			case "joy":
				Find ("GameManager").GetComponent<GameManager> ().SetJoy (new Vector2 (Number<float> (w [1]), Number<float> (w [2])));
				return;
			case "enter": case "stay": case "exit":
				Find (w [1]).SendMessage ("OnTrigger" + char.ToUpper (w [0] [0]) + w [0].Substring (1), Find (w [2]).GetComponent<Collider> ());
				return;
			case "hit": Find (w [1]).SendMessage ("OnCollisionEnter", new Collision (Find (w [2]).GetComponent<Collider> ())); return;
			case "fire": Engine.Click (Number<float> (w [1]), Number<float> (w [2])); return;
			case "gui": Engine.PressGui (string.Join (" ", w, 1, w.Length - 1)); return;
			case "show": Show (); return;
			case "where": Where (w [1]); return;
			}
			Console.WriteLine ("Unknown command: " + line);
		} catch (Exception e) {
			Console.WriteLine (e is KeyNotFoundException ? e.Message : "Can't do: " + line);
		}
	}

	static T Number<T> (string s) { return (T)Convert.ChangeType (s, typeof (T), CultureInfo.InvariantCulture); }

	static GameObject Find (string name) {
		GameObject g = GameObject.Find (name);
		if (g == null) throw new KeyNotFoundException ("No active object named " + name);
		return g;
	}

	// A UI button: the public method of a script on the named object, with its argument read as the
	// parameter's type.
	static void Click (string[] w) {
		foreach (MonoBehaviour script in Find (w [1]).GetComponents<MonoBehaviour> ()) {
			MethodInfo m = Array.Find (script.GetType ().GetMethods (), f => f.Name == w [2] && f.GetParameters ().Length == w.Length - 3);
			if (m == null) continue;
			object[] args = null;
			if (w.Length > 3) {
				Type t = m.GetParameters () [0].ParameterType;
				args = new object[] { typeof (Component).IsAssignableFrom (t) ? Find (w [3]).GetComponent (t) : t == typeof (string) ? w [3] : Convert.ChangeType (w [3], t, CultureInfo.InvariantCulture) };
			}
			try {
				m.Invoke (script, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException.GetType ().Name + " in " + w [2] + ": " + e.InnerException.Message);
			}
			Engine.Flush ();
			return;
		}
		throw new KeyNotFoundException ("No method " + w [2] + " on " + w [1]);
	}

	// Where each active object of that name is, how it moves and what colour it shines.
	static void Where (string name) {
		Find (name);
		foreach (GameObject g in Engine.objects.ToArray ()) {
			if (!g.activeInHierarchy || g.name != name) continue;
			Transform t = g.transform;
			string line = "  " + name + ": at " + t.position + ", turn " + t.eulerAngles + ", scale " + t.localScale;
			Rigidbody body = g.GetComponent<Rigidbody> ();
			if (body != null) line += ", velocity " + body.velocity + ", force " + body.force;
			Light light = g.GetComponent<Light> ();
			if (light != null) line += ", light " + string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", light.color.r, light.color.g, light.color.b);
			Console.WriteLine (line);
		}
	}

	// What a player would see.
	static void Show () {
		GameObject gm = GameObject.Find ("GameManager");
		Console.WriteLine ("Scene " + Engine.scene + ", time scale " + Time.timeScale + (gm != null ? ", state " + gm.GetComponent<GameManager> ().gameState : ""));
		foreach (GameObject g in Engine.objects.ToArray ()) {
			if (!g.activeInHierarchy) continue;
			var seen = new List<string> ();
			Text text = g.GetComponent<Text> ();
			if (text != null && text.enabled) seen.Add ("\"" + text.text + "\"");
			TextMesh mesh = g.GetComponent<TextMesh> ();
			if (mesh != null) seen.Add ("\"" + mesh.text + "\"");
			Image image = g.GetComponent<Image> ();
			if (image != null) seen.Add ("fill " + image.fillAmount.ToString ("0.##", CultureInfo.InvariantCulture) + (image.sprite != null ? ", sprite " + image.sprite.name : ""));
			AudioSource sound = g.GetComponent<AudioSource> ();
			if (sound != null && sound.isPlaying) seen.Add (sound.mute ? "playing, muted" : "playing");
			Animation anim = g.GetComponent<Animation> ();
			if (anim != null && anim.playing != null) seen.Add ("clip " + anim.playing);
			RectTransform rect = g.transform as RectTransform;
			if (rect != null && rect.childCount > 0) seen.Add ("at " + rect.anchoredPosition);
			if (seen.Count > 0) Console.WriteLine ("  " + g.name + ": " + string.Join (", ", seen));
		}
	}
}
