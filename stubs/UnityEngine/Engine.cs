// Stand-in for the Unity player loop, and the host's part of it. The scene is a list of objects; each
// frame runs Start (once, before a component's first Update), Update, timers (Invoke), coroutines,
// LateUpdate, OnGUI, then the deferred Destroys and a pending scene load. Messages are found by name
// on private methods too, most-derived first. A host registers scene builders, runs frames and clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer { public MonoBehaviour owner; public string method; public float due, rate; }
		internal class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public Coroutine handle; }

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, KeyValuePair<int, Action>> builders = new Dictionary<string, KeyValuePair<int, Action>>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<Component> waking;
		static string pendingLevel;
		static AsyncOperation pendingOp;
		internal static readonly List<string> guiClicks = new List<string>();

		/// <summary>Host's part: empties the scene, timers and scene builders, and resets time.</summary>
		public static void Reset()
		{
			foreach (GameObject g in scene.ToArray()) Kill(g);
			scene.Clear(); timers.Clear(); routines.Clear(); doomed.Clear(); builders.Clear();
			pendingLevel = null; pendingOp = null; guiClicks.Clear();
			Time.Reset(); Input.Reset(); Random.Reset();
			Application.loadedLevelName = ""; Application.loadedLevel = 0;
		}

		/// <summary>Host's part: the builder that makes the objects of a scene when it is loaded.</summary>
		public static void RegisterScene(string name, Action builder, int buildIndex = 0) { builders[name] = new KeyValuePair<int, Action>(buildIndex, builder); }

		/// <summary>Host's part: makes objects as a scene does: Awake and OnEnable run after the builder returns.</summary>
		public static void Build(Action builder)
		{
			List<Component> outer = waking;
			waking = new List<Component>();
			try { builder(); }
			finally
			{
				List<Component> list = waking;
				waking = outer;
				foreach (Component c in list) Wake(c);
			}
		}

		/// <summary>Host's part: when set, a frame lasts its time step on the wall clock too, so that replies
		/// from a server arrive within the game's timeouts as on a device.</summary>
		public static bool paced;
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

		/// <summary>Host's part: runs one frame.</summary>
		public static void Step()
		{
			if (paced) { int wait = (int)((Time.step - clock.Elapsed.TotalSeconds) * 1000); if (wait > 0) System.Threading.Thread.Sleep(wait); clock.Restart(); }
			// Unlike Unity's player loop, a frame here sends no FixedUpdate message to any
			// component.
			Time.Advance();
			RunStarts();
			foreach (MonoBehaviour b in Live()) if (b.started && b.live) Call(b, "Update", null, false);
			RunTimers();
			RunRoutines();
			foreach (MonoBehaviour b in Live()) if (b.started && b.live) Call(b, "LateUpdate", null, false);
			foreach (MonoBehaviour b in Live()) if (b.started && b.live) Call(b, "OnGUI", null, false);
			guiClicks.Clear();
			Input.EndFrame();
			RunDestroys();
			if (pendingLevel != null) { string l = pendingLevel; pendingLevel = null; LoadNow(l); }
		}

		/// <summary>Host's part: runs n frames.</summary>
		public static void RunFrames(int n) { for (int i = 0; i < n; i++) Step(); }

		/// <summary>Host's part: runs frames until the condition holds or the limit is reached; says whether it held.</summary>
		public static bool RunUntil(Func<bool> condition, int maxFrames)
		{
			for (int i = 0; i < maxFrames; i++) { if (condition()) return true; Step(); }
			return condition();
		}

		/// <summary>Host's part: a click on an object, delivered as NGUI does: OnClick to each of its components
		/// (and OnMouseDown first, as the engine sends it to the object under the pointer).</summary>
		public static void Click(GameObject target) { Send(target, "OnMouseDown", null, false, false); Send(target, "OnPress", true, true, false); Send(target, "OnPress", false, true, false); Send(target, "OnClick", null, false, false); }

		/// <summary>Host's part: a click on the IMGUI button with this text, reported by GUI.Button in the next frame.</summary>
		public static void ClickGui(string text) { guiClicks.Add(text); }

		internal static List<GameObject> Objects() { return scene.FindAll(g => !g.destroyed); }

		internal static void Register(GameObject g) { scene.Add(g); }

		internal static Component AddComponent(GameObject g, Type t)
		{
			Component c = New(t);
			c.go = g;
			g.components.Add(c);
			if (g.inScene)
			{
				if (waking != null) waking.Add(c);
				else Wake(c);
			}
			return c;
		}

		/// <summary>A new component, as the engine makes one: a class with only constructors that take
		/// arguments (Task, PropsGroove, button) gets its base classes' constructors and none of its own.</summary>
		static Component New(Type t)
		{
			if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null) return (Component)Activator.CreateInstance(t, true);
			object o = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
			for (Type k = t.BaseType; k != null; k = k.BaseType)
			{
				ConstructorInfo ci = k.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (ci != null) { ci.Invoke(o, null); break; }
			}
			return (Component)o;
		}

		static void Wake(Component c)
		{
			if (c.destroyed || c.awoken || !c.go.activeInHierarchy) return;
			c.awoken = true;
			if (c is MonoBehaviour) Call(c, "Awake", null, false);
			Refresh(c);
		}

		internal static void Refresh(GameObject g)
		{
			if (g == null || !g.inScene) return;
			foreach (Transform t in g.GetComponentsInChildren<Transform>(true))
				foreach (Component c in t.gameObject.components.ToArray())
				{
					if (!c.awoken) { if (waking == null || !waking.Contains(c)) Wake(c); }
					else Refresh(c);
				}
		}

		static void Refresh(Component c)
		{
			bool now = !c.destroyed && c.go.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled);
			if (now == c.live) return;
			c.live = now;
			if (!(c is MonoBehaviour)) return;
			if (!now) routines.RemoveAll(r => r.owner == c && !c.go.activeInHierarchy);
			Call(c, now ? "OnEnable" : "OnDisable", null, false);
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject g in scene.ToArray())
				if (!g.destroyed) foreach (Component c in g.components) { MonoBehaviour b = c as MonoBehaviour; if (b != null && b.live) l.Add(b); }
			return l;
		}

		static void RunStarts()
		{
			for (bool again = true; again;)
			{
				again = false;
				foreach (MonoBehaviour b in Live())
					if (!b.started && b.live) { b.started = true; again = true; Call(b, "Start", null, false); }
			}
		}

		// ---- messages ----

		internal static MethodInfo Method(Type t, string name, bool withArg)
		{
			string key = t.FullName + "." + name + withArg;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type k = t; m == null && k != null && k != typeof(MonoBehaviour); k = k.BaseType)
				foreach (MethodInfo mi in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == (withArg ? 1 : 0)) { m = mi; break; }
			return methods[key] = m;
		}

		/// <summary>Calls a message by name; exceptions are logged as the engine does, and the frame goes on.</summary>
		internal static object Call(Component c, string name, object arg, bool withArg)
		{
			MethodInfo m = Method(c.GetType(), name, withArg);
			if (m == null && withArg) m = Method(c.GetType(), name, false);
			if (m == null) return null;
			object r = null;
			try { r = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			IEnumerator e2 = r as IEnumerator;
			if (e2 != null && c is MonoBehaviour) return StartRoutine((MonoBehaviour)c, e2);
			return r;
		}

		internal static void Send(GameObject g, string name, object arg, bool withArg, bool require)
		{
			if (g == null) return;
			bool any = false;
			foreach (Component c in g.components.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour)) continue;
				bool bare = Method(c.GetType(), name, false) != null;
				if (!bare && Method(c.GetType(), name, true) == null) continue;
				any = true;
				Call(c, name, arg, withArg || !bare);
			}
			if (!any && require) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- timers ----

		internal static void AddTimer(MonoBehaviour b, string method, float time, float rate) { timers.Add(new Timer { owner = b, method = method, due = Time.time + time, rate = rate }); }
		internal static void CancelTimers(MonoBehaviour b, string method) { timers.RemoveAll(t => t.owner == (object)b && (method == null || t.method == method)); }

		static void RunTimers()
		{
			foreach (Timer t in timers.ToArray())
			{
				if (!timers.Contains(t) || t.due > Time.time + 1e-4f) continue;
				if (t.owner.destroyed) { timers.Remove(t); continue; }
				if (t.rate < 0) timers.Remove(t); else t.due += t.rate;
				Call(t.owner, t.method, null, false);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartRoutine(MonoBehaviour b, IEnumerator e)
		{
			if (e == null) return null;
			Routine r = new Routine { owner = b, handle = new Coroutine() };
			r.stack.Push(e);
			routines.Add(r);
			Advance(r);
			return r.handle;
		}

		static bool Waiting(object w)
		{
			if (w == null) return false;
			if (w is WaitForSeconds) return ((WaitForSeconds)w).until > Time.time + 1e-4f;
			if (w is AsyncOperation) return !((AsyncOperation)w).isDone;
			if (w is WWW) return !((WWW)w).isDone;
			if (w is Coroutine) return !((Coroutine)w).done;
			return false;
		}

		static void Advance(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; r.stack.Clear(); break; }
				if (!more) { r.stack.Pop(); continue; }
				object y = top.Current;
				if (y is WaitForSeconds) ((WaitForSeconds)y).until = Time.time + ((WaitForSeconds)y).seconds;
				if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				r.wait = y;
				return;
			}
			routines.Remove(r);
			r.handle.done = true;
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r)) continue;
				if (r.owner.destroyed) { routines.Remove(r); r.handle.done = true; continue; }
				if (Waiting(r.wait)) continue;
				Advance(r);
			}
		}

		// ---- destroy ----

		internal static void Destroy(Object o, float t) { if (!ReferenceEquals(o, null) && !o.destroyed) doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

		static void RunDestroys()
		{
			foreach (var d in doomed.ToArray())
				if (d.Value <= Time.time + 1e-4f) { doomed.Remove(d); DestroyNow(d.Key); }
		}

		internal static void DestroyNow(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null) { if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform); Kill(g); return; }
			Component c = (Component)o;
			if (c.live && c is MonoBehaviour) Call(c, "OnDisable", null, false);
			if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy", null, false);
			c.destroyed = true;
			c.live = false;
			if (c.go != null) c.go.components.Remove(c);
		}

		static void Kill(GameObject g)
		{
			foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
			foreach (Component c in g.components.ToArray())
			{
				if (c.destroyed) continue;
				if (c.live && c is MonoBehaviour) Call(c, "OnDisable", null, false);
				if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy", null, false);
				c.destroyed = true;
				c.live = false;
			}
			g.destroyed = true;
			scene.Remove(g);
		}

		// ---- scenes ----

		internal static void RequestLevel(string name, AsyncOperation op) { pendingLevel = name; pendingOp = op; }

		/// <summary>Host's part: loads a scene now: the scene's objects go and the registered builder runs (names match
		/// without regard to case, as in the engine).</summary>
		public static void LoadNow(string name)
		{
			// Every root object is killed before the builder is looked up, so a name with no
			// registered builder still leaves an empty scene; Unity instead logs an error for a
			// level that is not in the build and keeps the current scene.
			foreach (GameObject g in scene.ToArray()) if (!g.destroyed && g.transform.parent == null) Kill(g);
			KeyValuePair<int, Action> b;
			bool known = builders.TryGetValue(name, out b);
			if (known) name = builders.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
			Application.loadedLevelName = name;
			Application.loadedLevel = known ? b.Key : 0;
			Debug.Log("[engine] scene " + name);
			if (known) Build(b.Value);
			else Debug.LogWarning("[engine] no builder registered for scene " + name);
			if (pendingOp != null) { pendingOp.Finish(); pendingOp = null; }
		}

		// ---- lookup and copies ----

		internal static GameObject Find(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			bool rooted = path.StartsWith("/");
			string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
			foreach (GameObject g in scene.ToArray())
			{
				if (g.destroyed || g.name != parts[0] || !g.activeInHierarchy || (rooted && g.transform.parent != null)) continue;
				if (parts.Length == 1) return g;
				Transform t = g.transform.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		internal static List<Object> FindAll(Type t)
		{
			List<Object> l = new List<Object>();
			foreach (GameObject g in scene.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				if (t.IsInstanceOfType(g)) l.Add(g);
				foreach (Component c in g.components) if (!c.destroyed && t.IsInstanceOfType(c)) l.Add(c);
			}
			return l;
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
				foreach (Type x in all) if (x.Name == name && typeof(Component).IsAssignableFrom(x)) t = x;
			}
			return types[name] = t;
		}

		internal static Object Instantiate(Object original, Vector3? pos, Quaternion? rot)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = CopyTree(src.transform, null, map);
				copy.name = src.name + "(Clone)";
				if (pos.HasValue) { copy.transform.position = pos.Value; copy.transform.rotation = rot.Value; }
				foreach (var kv in map) if (kv.Key is Component && !(kv.Key is Transform)) CopyFields((Component)kv.Key, (Component)kv.Value, map);
			});
			return original is GameObject ? (Object)copy : (Object)map[original];
		}

		static GameObject CopyTree(Transform t, Transform parent, Dictionary<object, object> map)
		{
			GameObject s = t.gameObject;
			GameObject g = new GameObject(s.name, false) { active = s.active, layer = s.layer, tag = s.tag };
			map[s] = g; map[t] = g.transform;
			if (parent != null) { g.transform.parent = parent; }
			g.transform.localPosition = t.parent == null ? t.position : t.localPosition;
			g.transform.localRotation = t.localRotation;
			g.transform.localScale = t.localScale;
			g.inScene = true;
			scene.Add(g);
			foreach (Component c in s.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = New(c.GetType());
				n.go = g;
				g.components.Add(n);
				map[c] = n;
				waking.Add(n);
			}
			foreach (Transform ch in t.children) CopyTree(ch, g.transform, map);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			for (Type k = from.GetType(); k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || (!f.IsPublic && f.GetCustomAttributes(typeof(SerializeField), true).Length == 0)) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(Hashtable) || (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(Dictionary<,>))) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			object m;
			if (v is Object && map.TryGetValue(v, out m)) return m;
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in (IList)v) n.Add(CopyValue(o, map));
				return n;
			}
			// Any other value, including an instance of a plain class, is handed to the copy as
			// the same reference, so the original and the copy share it. Unity's Instantiate goes
			// through serialization: it gives the copy its own instances of serializable classes,
			// and leaves other fields as the new object's initializers set them.
			return v;
		}
	}
}
