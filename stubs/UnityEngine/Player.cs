// Not Unity API: the host's part, through which the example and the tests run the engine's frames
// (1/30 s each) and press the screen, as a player and the phone would.
using System;

namespace UnityEngine {

	public static class Player {
		public static bool quit;
		static GameObject pressed;

		// An empty scene at time 0 with no input.
		public static void Reset() {
			foreach (GameObject g in Engine.objects.ToArray()) Engine.Remove(g);
			Engine.routines.Clear();
			Engine.destroyQueue.Clear();
			Engine.frame = 0;
			Engine.levelToLoad = -1;
			Time.time = 0;
			Application.loadedLevel = 0;
			Input.mousePosition = new Vector3();
			Input.key = KeyCode.None;
			pressed = null;
			quit = false;
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds * 30); i++) Engine.Frame();
		}

		// OnMouseDown to the topmost active object whose enabled BoxCollider holds the point.
		public static void Press(Vector3 screenPoint) {
			Input.mousePosition = screenPoint;
			Vector3 p = Camera.main.ScreenToWorldPoint(screenPoint);
			pressed = null;
			foreach (GameObject g in Engine.objects) {
				BoxCollider box = g.GetComponent<BoxCollider>();
				Transform t = g.transform;
				if (box == null || !box.enabled || !g.active || Math.Abs(p.x - t.position.x) > t.localScale.x / 2 || Math.Abs(p.y - t.position.y) > t.localScale.y / 2) continue;
				if (pressed == null || Order(g) > Order(pressed)) pressed = g;
			}
			Mouse("OnMouseDown");
			Input.buttonDown = true;
			Engine.Frame();
			Input.buttonDown = false;
		}

		public static void Drag(Vector3 screenPoint) {
			Input.mousePosition = screenPoint;
			Mouse("OnMouseDrag");
			Engine.Frame();
		}

		public static void Release() {
			Mouse("OnMouseUp");
			pressed = null;
			Input.buttonUp = true;
			Engine.Frame();
			Input.buttonUp = false;
		}

		public static void Key(KeyCode code) {
			Input.key = code;
			Engine.Frame();
			Input.key = KeyCode.None;
		}

		static int Order(GameObject g) {
			return g.renderer != null ? g.renderer.sortingOrder : 0;
		}

		// Reaches only the behaviours that have the method.
		static void Mouse(string message) {
			if (!pressed) return;
			foreach (Component c in pressed.components.ToArray()) {
				if (c is MonoBehaviour) Engine.Call((MonoBehaviour)c, message);
			}
		}
	}
}
