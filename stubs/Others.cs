// Stand-in for UnityEngine.UI, Unity Ads and Unity's Standard Assets: only what the scripts call.
// The ad service has no network: it only counts the ads it shows.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) => listeners.Add(call);
			public void Invoke() => listeners.ForEach(l => l());
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isInitialized { get; internal set; }
		public static int shown { get; internal set; }
		public static void Initialize(string gameId, bool testMode) => isInitialized = true;
		public static void Show(string placementId)
		{
			if (isInitialized)
				shown++;
			else
				Debug.LogError("Advertisement.Show: not initialized");
		}
	}
}

namespace UnityStandardAssets._2D
{
	public class PlatformerCharacter2D : UnityEngine.MonoBehaviour { }
}
