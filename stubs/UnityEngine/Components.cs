// Stand-in for UnityEngine's built-in components: Camera (orthographic screen/world mapping), colliders
// and Physics.Raycast against BoxColliders, and the art, sound and animation components, which keep
// their state and draw or play nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;
		/// <summary>The near clip plane, relative to the camera: a ray from the screen starts on it.</summary>
		public float nearClipPlane;
		public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
		float Unit { get { return orthographicSize * 2f / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * Unit, c.y + (p.y - Screen.height / 2f) * Unit, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / Unit + Screen.width / 2f, (w.y - c.y) / Unit + Screen.height / 2f, w.z - c.z);
		}
		/// <summary>
		/// Unity aims the ray along the direction the camera faces; this stub always uses world
		/// forward and ignores the camera's rotation.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), Vector3.forward); }
	}

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		internal virtual bool Hit(Ray r, out float distance) { distance = 0; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one, center;
		internal override bool Hit(Ray r, out float distance)
		{
			Vector3 c = transform.TransformPoint(center), s = Vector3.Scale(size, transform.lossyScale);
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float half = Math.Abs(s[i]) / 2f, lo = c[i] - half, hi = c[i] + half;
				if (Math.Abs(r.direction[i]) < 1e-6f) { if (r.origin[i] < lo || r.origin[i] > hi) { distance = 0; return false; } continue; }
				float t1 = (lo - r.origin[i]) / r.direction[i], t2 = (hi - r.origin[i]) / r.direction[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			// A ray that starts inside the box counts here as a hit at distance 0, whereas Unity's
			// raycasts do not report colliders they start inside.
			distance = Math.Max(tmin, 0f);
			return tmax >= tmin && tmax >= 0;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Object o in Engine.FindAll(typeof(Collider)))
			{
				Collider c = (Collider)o;
				float d;
				if (c.enabled && c.Hit(ray, out d) && d <= maxDistance) hits.Add(new RaycastHit { collider = c, distance = d });
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			RaycastHit[] all = RaycastAll(ray, maxDistance);
			hit = all.Length > 0 ? all[0] : new RaycastHit();
			return all.Length > 0;
		}
		/// <summary>
		/// The layer mask is ignored in this stub, unlike Unity, which tests only colliders on the
		/// mask's layers.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(ray, out hit, maxDistance); }
	}

	public class Renderer : Component
	{
	}
	public class TrailRenderer : Renderer { public float startWidth = 1f, endWidth = 1f; }

	public class ParticleSystem : Component
	{
		public bool loop;
		public float startSize = 1f, startSpeed = 5f, startRotation;
		public void Play() { }
	}

	public class AudioClip : Object { }
	public class AudioListener : Behaviour { }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void PlayOneShot(AudioClip c, float v) { }
	}

	public class AnimationState { public float speed = 1f, time; }
	public class AnimationClip : Object { public float length; }
	/// <summary>Legacy animation: no clip data exists here.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] { get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(); return s; } }
		public bool Play() { return true; }
		public bool Play(string name) { return true; }
		public void Stop() { }
		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
	}

	/// <summary>Mecanim animator: no state machine exists here.</summary>
	public class Animator : Behaviour
	{
		public void Play(string s) { }
	}
}
