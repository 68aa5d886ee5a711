// The start: plays the engine's part for the first scenes. It builds the splash scene, runs it
// until the game loads the main menu (level 1), builds the menu and runs it for 5 seconds.
using System;
using UnityEngine;

static class Program {
	static void Main() {
		GameObject splash = new GameObject("splash");
		splash.AddComponent<LockInApps>();
		splash.AddComponent<Splash>();
		GameObject bgSound = new GameObject("bgSound");
		bgSound.AddComponent<AudioSource>().Play();
		bgSound.AddComponent<BgSoundController>();
		while (Application.loadedLevel != 1) Player.Run(1 / 30f);
		Console.WriteLine("level " + Application.loadedLevel + " at " + Time.time.ToString("0.0") + " s; launches: " + PlayerPrefs.GetInt("rating_dialog") + "; music kept: " + (GameObject.Find("bgSound") != null));

		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("menu").AddComponent<MainMenu>();
		string[] names = { "foam", "crazy", "surgery", "toe", "play", "moreFun", "store", "RatingDialog" };
		for (int i = 0; i < names.Length; i++) {
			new GameObject(names[i]).AddComponent<tk2dSprite>().transform.position = new Vector3(-6, 3 - i);
		}
		Player.Run(5);
		foreach (string name in names) Console.WriteLine(name + " at " + GameObject.Find(name).transform.position);
	}
}
