using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the example's scenes from a fresh load, with its own PlayerPrefs file.
public abstract class Play : IDisposable {
	readonly string prefs = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".prefs");

	protected Play () {
		Environment.SetEnvironmentVariable ("PLAYERPREFS", prefs);
		Time.timeScale = 1;
		MenuManager.menuWind = 0;
		Scenes.Register ();
	}

	public void Dispose () { File.Delete (prefs); }

	// Saved progress ("key=value"), then the scene loads as the engine would load it.
	protected static void Open (string scene, params string[] saved) {
		foreach (string s in saved) PlayerPrefs.SetInt (s.Split ('=') [0], int.Parse (s.Split ('=') [1]));
		Engine.Load (scene);
	}

	protected static void Do (params string[] commands) { foreach (string c in commands) Host.Do (c); }

	protected static T Get<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }
	protected static bool Exists (string name) { return GameObject.Find (name) != null; }
	protected static string TextOf (string name) { return Get<Text> (name).text; }
	protected static PlayerController Pc { get { return Get<PlayerController> ("GameManager"); } }
	protected static GameManager Gm { get { return Get<GameManager> ("GameManager"); } }
	protected static MenuManager Menu { get { return Get<MenuManager> ("MenuManager"); } }
}
