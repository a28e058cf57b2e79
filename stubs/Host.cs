// Stand-in for the Unity engine's host side: the scenes in build order, the live objects, frames,
// coroutines, key presses, clicks and trigger contacts. The example and the tests play the engine
// through these members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static readonly List<GameObject> live = new List<GameObject>();
		public static bool quit;
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		public static void Reset()
		{
			scenes.Clear();
			live.Clear();
			routines.Clear();
			down.Clear();
			quit = false;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Advertisement.isInitialized = false;
			Advertisement.shown = 0;
		}

		// Replaces the scene: the old objects are gone, the new ones built with their fields set, then awoken.
		internal static void Load(Action build)
		{
			foreach (GameObject g in live)
				g.destroyed = true;
			live.Clear();
			routines.Clear();
			Time.levelLoaded = Time.time;
			build();
			Awake(live.ToArray());
		}

		internal static void Awake(GameObject[] objects)
		{
			foreach (GameObject g in objects)
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>())
					Call(m, "Awake");
		}

		// A frame of s seconds: Start and Update of the active objects, due coroutines, then the due Destroys.
		public static void Frame(float s)
		{
			Time.deltaTime = s * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject g in live.ToArray())
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (g.destroyed || !g.activeInHierarchy) break;
					if (!m.started)
					{
						m.started = true;
						Call(m, "Start");
					}
					Call(m, "Update");
				}
			foreach (var r in routines.ToArray())
				if (r.at <= Time.time && routines.Remove(r) && r.owner)
					Step(r.owner, r.routine);
			foreach (GameObject g in live.ToArray())
				if (g.destroyAt <= Time.time)
				{
					g.destroyed = true;
					live.Remove(g);
				}
			down.Clear();
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 0.001f; t += 0.02f)
				Frame(0.02f);
		}

		// The key is down in the next frame only.
		public static void Press(KeyCode key) => down.Add(key);

		public static void Click(Button button)
		{
			if (button.gameObject.activeInHierarchy && button.interactable)
				button.onClick.Invoke();
		}

		// other enters the trigger: its scripts' OnTriggerEnter2D run, one that returns IEnumerator as a coroutine.
		public static void Touch(Collider2D other, GameObject trigger)
		{
			foreach (MonoBehaviour m in trigger.components.OfType<MonoBehaviour>().ToArray())
				if (Call(m, "OnTriggerEnter2D", other) is IEnumerator routine)
					m.StartCoroutine(routine);
		}

		// Runs the routine to its next yield and, unless it ended, keeps it until its wait is over.
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
					routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
			catch (Exception e)
			{
				Debug.LogError($"{e.GetType().Name}: {e.Message} ({owner.GetType().Name} coroutine)");
			}
		}

		// The engine calls these methods by name; an exception is logged and the frame goes on.
		static object Call(MonoBehaviour m, string method, params object[] args)
		{
			try
			{
				return m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({m.GetType().Name}.{method})");
				return null;
			}
		}
	}
}
