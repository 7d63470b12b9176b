// Stand-in for the Unity engine: UI widgets, events, scene loading and saved preferences.
// Written from what the game's scripts, the start and the tests call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent<T0>
	{
		List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener (UnityAction<T0> call) => listeners.Add(call);

		public void Invoke (T0 arg0)
		{
			foreach (UnityAction<T0> listener in listeners.ToArray())
				listener(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public GameObject selectedObject;
	}
}

namespace UnityEngine.UI
{
	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public override string ToString () => $"{base.ToString()} interactable={interactable}";
	}

	public class Button : Selectable { }

	public class Slider : Selectable
	{
		float current;
		public float minValue, maxValue = 1;
		public bool wholeNumbers;
		public UnityEvent<float> onValueChanged = new UnityEvent<float>();

		/// <summary>Kept within minValue..maxValue; a change fires onValueChanged.</summary>
		public float value
		{
			get => current;
			set
			{
				float v = Mathf.Clamp(wholeNumbers ? (float)Math.Round(value) : value, minValue, maxValue);
				if (v == current)
					return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}

		public override string ToString () => $"{base.ToString()} value={value}";
	}

	public class Text : Behaviour
	{
		public string text;
		public override string ToString () => $"{base.ToString()} text={text}";
	}

	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public override string ToString () => $"{base.ToString()} color={color}";
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Destroys all but the objects kept by DontDestroyOnLoad and builds the scene; in a frame, at its end.</summary>
		public static void LoadScene (string sceneName)
		{
			// Outside a frame the scene loads at once here, whereas Unity finishes a LoadScene
			// call in the following frame.
			if (Player.inFrame)
				Player.nextScene = sceneName;
			else
				Player.Load(sceneName);
		}
	}
}

namespace UnityEngine
{
	/// <summary>Kept as key=value lines in the file that PLAYER_PREFS names, else playerprefs.txt.</summary>
	public static class PlayerPrefs
	{
		static string FilePath => Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "playerprefs.txt";

		static Dictionary<string, string> Read () => !File.Exists(FilePath) ? new Dictionary<string, string>() :
			File.ReadLines(FilePath).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);

		static void Write (string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			// Every set rewrites the file at once; Unity keeps changes in memory until
			// PlayerPrefs.Save or quitting writes them out.
			File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt (string key, int defaultValue = 0) => Read().TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
		public static float GetFloat (string key, float defaultValue = 0) =>
			Read().TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static void SetInt (string key, int value) => Write(key, value.ToString());
		public static void SetFloat (string key, float value) => Write(key, value.ToString(CultureInfo.InvariantCulture));
	}
}
