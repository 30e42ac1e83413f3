// Stand-in for UnityEngine's runtime services: Application (scene loading through Engine's builders),
// Time (fixed step a frame), Screen, Input (set by the host), PlayerPrefs (kept in a file), Resources
// (src/Resources beside the build: TextAssets, plain-form prefabs, blank art), Debug (the console),
// coroutine yields, WWW (a real HTTP GET) and Handheld.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, OSXEditor, Android, IPhonePlayer, WindowsPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel;
		/// <summary>
		/// The platform is fixed to Android in this stub, unlike Unity, which reports the platform
		/// the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string dataPath { get { return Directory.GetCurrentDirectory(); } }
		public static void LoadLevel(string name) { Engine.RequestLevel(name, null); }
		public static AsyncOperation LoadLevelAsync(string name) { AsyncOperation op = new AsyncOperation(); Engine.RequestLevel(name, op); return op; }
		/// <summary>
		/// Quit only writes a log line in this stub and the program keeps running, unlike a Unity
		/// player, which closes.
		/// </summary>
		public static void Quit() { Debug.Log("[engine] Application.Quit"); }
	}

	public static class Time
	{
		/// <summary>Host's part: the fixed step of a frame.</summary>
		public static float step = 0.02f;
		/// <summary>
		/// Time only advances by the fixed step on each Advance call and ignores timeScale, unlike
		/// Unity, where time follows timeScale; deltaTime here does scale by it.
		/// </summary>
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		public static float deltaTime { get { return step * timeScale; } }
		/// <summary>
		/// Real time since startup is the same stepped game time in this stub, not wall-clock time
		/// as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
		internal static void Advance() { time += step; frameCount++; }
		internal static void Reset() { time = 0; frameCount = 0; timeScale = 1f; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width = 720, height = 1280;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0, Mouse1
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly bool[] buttonsDown = new bool[3], buttonsUp = new bool[3];
		/// <summary>Set by the host: the pointer in screen pixels.</summary>
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(string k) { return GetKeyDown(Key(k)); }
		public static bool GetMouseButtonDown(int b) { return buttonsDown[b]; }
		public static bool GetMouseButtonUp(int b) { return buttonsUp[b]; }
		static KeyCode Key(string k) { return (KeyCode)Enum.Parse(typeof(KeyCode), k, true); }

		/// <summary>Host's part: the key goes down for the next frame and up in the one after.</summary>
		public static void PressKey(KeyCode k) { down.Add(k); held.Add(k); }
		/// <summary>Host's part: the mouse button goes down (or up) at a screen point for the next frame.</summary>
		public static void SetMouse(Vector3 position, int button, bool pressed) { mousePosition = position; (pressed ? buttonsDown : buttonsUp)[button] = true; }
		internal static void EndFrame()
		{
			foreach (KeyCode k in down) { held.Remove(k); }
			down.Clear();
			for (int i = 0; i < 3; i++) { buttonsDown[i] = false; buttonsUp[i] = false; }
		}
		internal static void Reset() { held.Clear(); down.Clear(); for (int i = 0; i < 3; i++) buttonsDown[i] = buttonsUp[i] = false; }
	}

	public static class PlayerPrefs
	{
		/// <summary>Host's part: the file the prefs are kept in.</summary>
		public static string path = Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt");
		static Dictionary<string, string> data;
		static string loadedFrom;

		static Dictionary<string, string> Data()
		{
			if (data != null && loadedFrom == path) return data;
			data = new Dictionary<string, string>();
			loadedFrom = path;
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) data[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
				}
			return data;
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
		/// <summary>
		/// Every Set writes the whole file at once, whereas Unity keeps changes in memory until
		/// Save or quit.
		/// </summary>
		static void Set(string key, string value) { Data()[key] = value; Save(); }
		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (var kv in Data()) b.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
			File.WriteAllText(path, b.ToString(), Encoding.UTF8);
		}
		public static void SetInt(string key, int v) { Set(key, "i" + v.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float v) { Set(key, "f" + v.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string v) { Set(key, "s" + v); }
		static string Get(string key, char kind) { string v; return Data().TryGetValue(key, out v) && v.Length > 0 && v[0] == kind ? v.Substring(1) : null; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { string v = Get(key, 'i'); return v == null ? def : int.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { return Get(key, 's') ?? def; }
		public static void DeleteAll() { Data().Clear(); Save(); }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text, byte[] bytes) { this.text = text; }
	}

	public class Texture : Object { }

	public static class Resources
	{
		/// <summary>Host's part: where the project's Resources folder is (src/Resources, copied beside the build).</summary>
		public static string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static Object Load(string path)
		{
			string file = Path.Combine(root, path);
			foreach (string ext in new[] { ".xml", ".txt", ".json", ".bytes" })
				if (File.Exists(file + ext)) { byte[] b = File.ReadAllBytes(file + ext); return new TextAsset(Encoding.UTF8.GetString(b).TrimStart('\uFEFF'), b) { name = Path.GetFileName(path) }; }
			if (File.Exists(file + ".prefab"))
			{
				GameObject p;
				if (!prefabs.TryGetValue(path, out p)) prefabs[path] = p = Prefab.Parse(File.ReadAllLines(file + ".prefab"));
				return p;
			}
			if (File.Exists(file + ".png")) return new Texture { name = Path.GetFileName(path) };
			return null;
		}
		public static Object Load(string path, Type t)
		{
			Object o = Load(path);
			// A path that exists under no known extension gives a blank instance of the asked type
			// (other than GameObject or TextAsset) in this stub, unlike Unity, which returns null.
			if (o != null || t == typeof(GameObject) || t == typeof(TextAsset)) return o;
			o = (Object)Activator.CreateInstance(t, true);
			o.name = Path.GetFileName(path);
			return o;
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static AsyncOperation UnloadUnusedAssets() { AsyncOperation op = new AsyncOperation(); op.Finish(); return op; }
	}

	/// <summary>Reads the plain prefab form: one object a line, two spaces of indent a level, its name, then its components' simple names;
	/// a word "member=value" sets that field or property of the component named before it (the value the prefab was saved with).</summary>
	static class Prefab
	{
		internal static GameObject Parse(string[] lines)
		{
			List<GameObject> stack = new List<GameObject>();
			GameObject root = null;
			foreach (string line in lines)
			{
				if (line.Trim().Length == 0) continue;
				int depth = (line.Length - line.TrimStart(' ').Length) / 2;
				string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				GameObject g = new GameObject(words[0], false);
				if (depth > 0) g.transform.parent = stack[depth - 1].transform; else root = g;
				if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
				stack.Add(g);
				Component last = null;
				for (int i = 1; i < words.Length; i++)
				{
					string[] kv = words[i].Split(new[] { '=' }, 2);
					if (kv.Length == 2) { Set(last, kv[0], kv[1]); continue; }
					Type t = Engine.FindType(words[i]);
					if (t == null) throw new InvalidOperationException("prefab component not found: " + words[i]);
					last = g.AddComponent(t);
				}
			}
			return root;
		}

		static void Set(Component c, string member, string value)
		{
			PropertyInfo p = c.GetType().GetProperty(member);
			if (p != null) p.SetValue(c, Convert.ChangeType(value, p.PropertyType), null);
			else { FieldInfo f = c.GetType().GetField(member); f.SetValue(c, Convert.ChangeType(value, f.FieldType)); }
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds, until; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class Coroutine : YieldInstruction { internal bool done; }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; private set; }
		/// <summary>
		/// Progress is only 0 or 1 here, unlike Unity, which reports fractional progress while
		/// loading.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		internal void Finish() { isDone = true; }
	}

	/// <summary>A real HTTP GET on a worker thread.</summary>
	public class WWW : IDisposable
	{
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }
		public WWW(string url)
		{
			System.Threading.ThreadPool.QueueUserWorkItem(_ =>
			{
				try { using (WebClient c = new WebClient()) bytes = c.DownloadData(url); }
				catch (Exception e) { error = e.Message; }
				isDone = true;
			});
		}
		/// <summary>
		/// Dispose does nothing in this stub, so a running download is not stopped as it is in
		/// Unity.
		/// </summary>
		public void Dispose() { }
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public static class Handheld
	{
		/// <summary>Plays nothing: a video is art; the call returns as the engine's does when the movie ends.</summary>
		public static bool PlayFullScreenMovie(string path, Color bg, FullScreenMovieControlMode mode) { Debug.Log("[engine] movie " + path); return true; }
	}

	public static class GUI
	{
		/// <summary>True in the frame after the host clicked the button with this text (Engine.ClickGui).</summary>
		public static bool Button(Rect r, string text) { return Engine.guiClicks.Contains(text); }
		/// <summary>
		/// The text comes back unchanged, ignoring maxLength and any typing, unlike Unity, which
		/// returns the edited text.
		/// </summary>
		public static string TextArea(Rect r, string text, int maxLength) { return text; }
	}
}
