// Stand-in for the Unity engine's scripting API: only the members that the scripts call, doing the
// engine's work plainly (no renderer, no sound device). The host side is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A destroyed object, or a component of one, reads as false.
		public static implicit operator bool(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.gameObject;
			return o != null && (g == null || !g.destroyed);
		}

		/// <summary>
		/// Takes only a GameObject, unlike Unity's Destroy, which also takes a component or any
		/// other object.
		/// </summary>
		public static void Destroy(GameObject obj, float t = 0) => obj.destroyAt = Math.Min(obj.destroyAt, Time.time + t);

		// Copies the original's object with its tag, layer and components; the copy is live and awakes.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
		{
			// Only the object's own components are copied, each by a shallow MemberwiseClone,
			// unlike Unity, which also clones the object's children.
			GameObject o = original.gameObject, copy = new GameObject(o.name + "(Clone)") { tag = o.tag, layer = o.layer };
			copy.components.Clear();
			foreach (Component c in o.components)
			{
				Component n = (Component)c.MemberwiseClone();
				n.gameObject = copy;
				copy.components.Add(n);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Awake(new[] { copy });
			return (T)copy.components[o.components.IndexOf(original)];
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		internal bool destroyed;
		internal float destroyAt = float.PositiveInfinity;
		internal readonly List<Component> components = new List<Component>();

		// A new object is live in the loaded scene.
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.live.Add(this);
		}
		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		// Only active live objects are found; a destroyed one has left Host.live.
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Host.live.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public new string name => gameObject.name;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Host.Step(this, routine);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		// Only for the active state: positions are world positions.
		public Transform parent;
		public void Translate(Vector3 translation) => position = position + rotation * translation;
	}

	// A box of the given size around the object's position.
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true once set, unlike Unity, where it turns false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public class Sprite : Object { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		internal static float levelLoaded;
		public static float timeSinceLevelLoad => time - levelLoaded;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape, Return, Space }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	// Kept as key=value lines in a file, so they last from one run to the next.
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, int> Read() => !File.Exists(path) ? new Dictionary<string, int>() :
			File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		public static int GetInt(string key, int defaultValue = 0) => Read().GetValueOrDefault(key, defaultValue);
		/// <summary>
		/// Every call writes the file at once, unlike Unity, which keeps prefs in memory until they
		/// are saved.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName => Host.scenes[loadedLevel].name;
		public static void LoadLevel(string name) => LoadLevel(Host.scenes.FindIndex(s => s.name == name));
		/// <summary>
		/// The scene is replaced at once, within the caller's frame, unlike Unity, which completes
		/// the load in the next frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Host.Load(Host.scenes[index].build);
		}
		public static void Quit() => Host.quit = true;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		// The nearest box on a layer of the mask that the ray enters within distance.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y), nearest = distance;
			float dx = direction.x / length, dy = direction.y / length;
			foreach (GameObject g in Host.live.Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0))
			{
				Collider2D c = g.GetComponent<Collider2D>();
				if (c == null) continue;
				Vector3 p = g.transform.position;
				float near = 0, far = nearest;
				if (Slab(origin.x, dx, p.x, c.size.x, ref near, ref far) && Slab(origin.y, dy, p.y, c.size.y, ref near, ref far))
				{
					nearest = near;
					hit.collider = c;
				}
			}
			return hit;
		}
		static bool Slab(float o, float d, float centre, float size, ref float near, ref float far)
		{
			float lo = centre - size / 2, hi = centre + size / 2;
			if (Math.Abs(d) < 1e-6f) return o >= lo && o <= hi;
			float t1 = (lo - o) / d, t2 = (hi - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}
