// Stand-in for the Unity engine (namespace UnityEngine): frames, coroutines, input, the screen,
// the application, saved preferences and the phone's native helper. Unity does not run here; the
// host's part drives these frames through Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine {

	static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Routine> routines = new List<Routine>();
		internal static int frame;
		internal static int levelToLoad = -1;

		internal class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal float until;
			internal int frame;
		}

		// Calls the method of that name, public or not; one that returns IEnumerator runs as a
		// coroutine of its behaviour. As in Unity, a script's exception is printed and the frame
		// goes on.
		internal static bool Call(MonoBehaviour behaviour, string name, params object[] args) {
			foreach (MethodInfo method in behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (method.Name != name || method.GetParameters().Length != args.Length) continue;
				try {
					IEnumerator routine = method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
					if (routine != null) StartCoroutine(behaviour, routine);
				} catch (Exception e) {
					Console.WriteLine(e);
				}
				return true;
			}
			return false;
		}

		// Runs the coroutine up to its first yield, as Unity does.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Step(new Routine { owner = owner, body = body });
		}

		static void Step(Routine routine) {
			routines.Remove(routine);
			try {
				if (!routine.body.MoveNext()) return;
			} catch (Exception e) {
				Console.WriteLine(e);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.until = wait != null ? Time.time + wait.seconds : 0;
			routine.frame = frame;
			routines.Add(routine);
		}

		static void Resume(bool endOfFrame) {
			foreach (Routine routine in routines.ToArray()) {
				if (!routine.owner || !routine.owner.gameObject.active) {
					routines.Remove(routine);
				} else if (routine.body.Current is WaitForEndOfFrame ? endOfFrame : !endOfFrame && frame > routine.frame && Time.time >= routine.until) {
					Step(routine);
				}
			}
		}

		static bool Live(MonoBehaviour behaviour) {
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.active;
		}

		// Start before a behaviour's first Update, Update, coroutines, the frame's destroys, then a
		// requested level load.
		internal static void Frame() {
			frame++;
			Time.time = frame / 30f;
			List<MonoBehaviour> behaviours = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.started && Live(behaviour)) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (behaviour.started && Live(behaviour)) Call(behaviour, "Update");
			}
			Resume(false);
			Resume(true);
			foreach (Object o in destroyQueue.ToArray()) Remove(o);
			destroyQueue.Clear();
			// No scene's content is loaded here: only the level number changes, and the host
			// builds the new objects.
			if (levelToLoad >= 0) {
				foreach (GameObject g in objects.ToArray()) {
					if (!g.keep && ReferenceEquals(g.transform.parent, null)) Remove(g);
				}
				Application.loadedLevel = levelToLoad;
				levelToLoad = -1;
			}
		}

		internal static void Remove(Object o) {
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (ReferenceEquals(g, null)) {
				Component component = o as Component;
				if (ReferenceEquals(component, null)) {
					o.destroyed = true;
					return;
				}
				Disable(component);
				component.gameObject.components.Remove(component);
				return;
			}
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
			foreach (Component component in g.components) Disable(component);
			g.destroyed = true;
			objects.Remove(g);
			g.transform.parent = null;
		}

		static void Disable(Component component) {
			MonoBehaviour behaviour = component as MonoBehaviour;
			// Only OnDisable is sent here; Unity also sends OnDestroy to a destroyed behaviour.
			if (behaviour != null && Live(behaviour)) Call(behaviour, "OnDisable");
			component.destroyed = true;
		}
	}

	public static class Time {
		public static float time;
		/// <summary>
		/// Fixed at 1/30 s here, as is each frame's step of Time.time; Unity measures the real
		/// length of each frame.
		/// </summary>
		public static float deltaTime = 1 / 30f;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame {
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool buttonDown, buttonUp;
		internal static KeyCode key;

		/// <summary>
		/// The button number is ignored here, so every button reads the same; in Unity each button
		/// has its own state.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return buttonDown; }
		public static bool GetMouseButtonUp(int button) { return buttonUp; }
		public static bool GetKey(KeyCode code) { return key == code; }
		/// <summary>
		/// Same test as GetKey here; Unity's GetKeyDown is true only in the frame the key goes
		/// down.
		/// </summary>
		public static bool GetKeyDown(KeyCode code) { return key == code; }
	}

	// The game's 800 x 480 layout.
	public static class Screen {
		/// <summary>
		/// Fixed here on any host, where Unity reports the device's resolution.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static bool showCursor = true;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Always Android here, whatever the host runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static string persistentDataPath {
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Assembly.GetEntryAssembly().GetName().Name); }
		}

		// Loads at the end of the frame.
		public static void LoadLevel(int index) {
			Engine.levelToLoad = index;
		}

		public static void Quit() {
			Player.quit = true;
		}

		// The renderer is not rebuilt: the file is a blank PNG of the screen's size.
		public static void CaptureScreenshot(string filename) {
			Directory.CreateDirectory(persistentDataPath);
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false).EncodeToPNG());
		}
	}

	// Kept in a file in persistentDataPath, so they last from one launch to the next.
	public static class PlayerPrefs {
		static Dictionary<string, int> saved;

		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> values {
			get {
				if (saved == null) {
					saved = new Dictionary<string, int>();
					if (File.Exists(file)) {
						foreach (string line in File.ReadAllLines(file)) {
							int split = line.LastIndexOf('=');
							saved[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
						}
					}
				}
				return saved;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
			// Each change is written to the file at once here; Unity writes PlayerPrefs on Save or
			// when the application quits.
			Save();
		}

		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}

		public static void DeleteAll() {
			values.Clear();
			Save();
		}

		static void Save() {
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class Sprite : Object {
	}

	// The renderer is not rebuilt: the pixels stay blank, and EncodeToPNG gives a real PNG of them.
	public class Texture2D : Object {
		int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY) {
		}

		public void Apply() {
		}

		public byte[] EncodeToPNG() {
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Optimal)) {
				zlib.Write(new byte[(width * 3 + 1) * height]);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", BigEndian((uint)width).Concat(BigEndian((uint)height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(MemoryStream png, string type, byte[] data) {
			byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			png.Write(BigEndian((uint)data.Length));
			png.Write(body);
			png.Write(BigEndian(~crc));
		}

		static byte[] BigEndian(uint value) {
			return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
		}
	}

	public class WWWForm {
		internal Dictionary<string, object> fields = new Dictionary<string, object>();

		public void AddField(string fieldName, string value) {
			fields[fieldName] = value;
		}

		/// <summary>
		/// fileName is dropped here; Unity sends it with the data.
		/// </summary>
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) {
			fields[fieldName] = contents;
		}
	}

	// Stands in for the game's native Android helper: each call is printed. Its answers to the game
	// are the phone's part, sent by the host with SendMessage.
	public class AndroidJavaObject {
		string className;

		public AndroidJavaObject(string className) {
			this.className = className;
		}

		public void Call(string methodName, params object[] args) {
			Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}
