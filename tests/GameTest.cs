using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a fresh launch: an empty scene, no saved state, a new GameManager, and the console
// (the game's log and the stand-ins' lines) kept in log. The helpers play the host's part.
public abstract class GameTest {
	protected StringWriter log = new StringWriter();

	protected GameTest() {
		Player.Reset();
		PlayerPrefs.DeleteAll();
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Console.SetOut(log);
	}

	protected static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged") {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y);
		g.tag = tag;
		return g;
	}

	// A placeholder sprite showing the sprite of its own name.
	protected static tk2dSprite Spr(string name, float x = 0, float y = 0, string tag = "Untagged") {
		tk2dSprite sprite = Obj(name, x, y, tag).AddComponent<tk2dSprite>();
		sprite.SetSprite(sprite.Collection.GetSpriteIdByName(name));
		return sprite;
	}

	protected static T Add<T>(string name, float x = 0, float y = 0) where T : Component {
		return Obj(name, x, y).AddComponent<T>();
	}

	protected static Vector3 At(float x, float y) {
		return Camera.main.WorldToScreenPoint(new Vector3(x, y));
	}

	protected static Vector3 At(GameObject g) {
		return Camera.main.WorldToScreenPoint(g.transform.position);
	}

	protected static void Tap(GameObject g) {
		Player.Press(At(g));
		Player.Release();
	}

	// Presses g and drags it in steps of a frame until the pointer is over (x, y).
	protected static void DragTo(GameObject g, float x, float y, int steps = 10) {
		Vector3 from = At(g), to = At(x, y);
		Player.Press(from);
		for (int i = 1; i <= steps; i++) Player.Drag(from + (to - from) * ((float)i / steps));
	}

	protected static void Near(float x, float y, Vector3 actual) {
		Assert.InRange(actual.x, x - 0.001f, x + 0.001f);
		Assert.InRange(actual.y, y - 0.001f, y + 0.001f);
	}

	protected static tk2dSprite Sprite(string name) {
		return GameObject.Find(name).GetComponent<tk2dSprite>();
	}

	protected static bool Shows(tk2dSprite sprite, string name) {
		return sprite.spriteId == sprite.Collection.GetSpriteIdByName(name);
	}

	// The store's answer, raised as the billing plug-in raises it.
	protected static void Raise(string billingEvent, params object[] args) {
		Delegate handlers = (Delegate)typeof(GoogleIABManager).GetField(billingEvent, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		handlers.DynamicInvoke(args);
	}
}

// A target object's behaviour that counts the action messages it receives.
public class Receiver : MonoBehaviour {
	public int received;

	void done() {
		received++;
	}
}
