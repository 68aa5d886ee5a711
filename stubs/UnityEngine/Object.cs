// Stand-in for the Unity engine (namespace UnityEngine): the scene's objects and their components.
// Unity does not run here and is not rebuilt; these keep a scene of objects so the game's scripts
// run. Only the members the scripts call, with the Unity 4 names they use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null and tests false.
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		// Takes effect at the end of the frame.
		public static void Destroy(Object o) {
			if (!IsNull(o)) Engine.destroyQueue.Add(o);
		}

		// The first active object's component of that type.
		public static Object FindObjectOfType(Type type) {
			GameObject g = Engine.objects.Find(o => o.active && o.components.Exists(type.IsInstanceOfType));
			return g == null ? null : g.components.Find(type.IsInstanceOfType);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).keep = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool activeSelf = true, keep;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		// Active when it and all its parents are.
		internal bool active { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.active); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(g => g.name == name && g.active);
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className) {
			return AddComponent(typeof(GameObject).Assembly.GetType(className));
		}

		Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!components.Exists(c => required.type.IsInstanceOfType(c))) AddComponent(required.type);
			}
			return Attach((Component)Activator.CreateInstance(type));
		}

		Component Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				behaviour.started = false;
				Engine.Call(behaviour, "Awake");
				Engine.Call(behaviour, "OnEnable");
			}
			return component;
		}

		// Calls the method of that name on each of the object's behaviours, public or not.
		public void SendMessage(string methodName) {
			Send(methodName, new object[0]);
		}

		public void SendMessage(string methodName, object value) {
			Send(methodName, new object[] { value });
		}

		void Send(string methodName, object[] args) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour && Engine.Call((MonoBehaviour)c, methodName, args)) received = true;
			}
			if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		// A copy of the object, its components (fields copied) and its children.
		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			copy.transform.parent = parent;
			foreach (Component c in components) {
				if (!(c is Transform)) copy.Attach(c.Copy());
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}
	}

	// Positions are world positions: moving an object moves its children with it, and setting a
	// parent keeps the world position.
	public class Transform : Component {
		Vector3 worldPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 move = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position += move;
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
				parentTransform = value;
				if (!ReferenceEquals(value, null)) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		public void DetachChildren() {
			foreach (Transform child in children) child.parentTransform = null;
			children.Clear();
		}

		public void Rotate(Vector3 eulers) {
			eulerAngles += eulers;
		}

		public void Translate(Vector3 translation) {
			position += translation;
		}
	}

	public class Renderer : Component {
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer {
	}

	// A box of 1 x 1 units times the object's localScale around its position.
	public class BoxCollider : Component {
		public bool enabled = true;
	}

	// There is no sound here: a source plays from Play until Stop.
	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	[RequireComponent(typeof(Renderer))]
	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// Orthographic and centred on its object; orthographicSize 2.4 shows the 800 x 480 screen at
	// 100 pixels a unit.
	public class Camera : Behaviour {
		public float orthographicSize = 2.4f;

		public static Camera main {
			get {
				foreach (GameObject g in Engine.objects) {
					Camera camera = g.GetComponent<Camera>();
					if (g.active && camera != null && camera.enabled) return camera;
				}
				return null;
			}
		}

		float pixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / pixelsPerUnit, c.y + (p.y - Screen.height / 2f) / pixelsPerUnit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * pixelsPerUnit + Screen.width / 2f, (p.y - c.y) * pixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
