// The start: registers the scenes, loads Splash and runs the player's commands from standard
// input (wait, key, slide, send, show; see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		// Vector3, Quaternion and other printed floats follow the current culture, so this keeps a
		// dot as the decimal sign whatever the machine's settings.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Player.Boot("Splash");
		// Stops at the end of input or at a line that reads quit once trimmed.
		for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit"; )
			Execute(line);
	}

	public static void Execute (string line)
	{
		// Words apart by spaces; a name with a space goes in quotes: show "Main Camera".
		string[] w = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		// Blank lines and lines starting with # do nothing, so a command script can carry remarks.
		if (w.Length == 0 || w[0].StartsWith("#"))
			return;
		// A bad command is logged by Guard and the loop goes on, for example one with too few
		// words (IndexOutOfRangeException) or a number that does not parse.
		Player.Guard(() =>
		{
			switch (w[0])
			{
				case "wait": Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "key":
					KeyCode key = Enum.Parse<KeyCode>(w[1]);
					// The key is held only during the frames Run plays, and Input.GetKey sees it
					// there.
					Player.keys.Add(key);
					Run(float.Parse(w[2], CultureInfo.InvariantCulture));
					Player.keys.Remove(key);
					break;
				case "slide": Find(w[1]).GetComponent<Slider>().value = float.Parse(w[2], CultureInfo.InvariantCulture); break;
				case "send": Send(w); break;
				case "show": Show(Find(w[1])); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		});
	}

	static void Run (float seconds)
	{
		// The frame count is seconds over frameTime, rounded: wait 1 plays 50 frames, and a wait
		// under half a frame plays none.
		for (int i = 0; i < Math.Round(seconds / Player.frameTime); i++)
			Player.Frame();
	}

	/// <summary>
	/// Searches Player.objects, so inactive objects are found but prefabs taken out by Player.Asset
	/// are not; among equal names the first made wins.
	/// </summary>
	static GameObject Find (string name) =>
		Player.objects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object named " + name);

	/// <summary>Calls a public method of a component on the object, as a button or another script would.</summary>
	static void Send (string[] w)
	{
		// Calls the first component that has a public method of that name; an overloaded name
		// makes GetMethod throw AmbiguousMatchException.
		Component target = Find(w[1]).GetComponents<Component>().FirstOrDefault(c => c.GetType().GetMethod(w[2]) != null)
			?? throw new ArgumentException("no method " + w[2] + " on " + w[1]);
		MethodInfo method = target.GetType().GetMethod(w[2]);
		// Words after the method name fill the parameters in order. A missing one takes its
		// default value, or else 0 or false for a value type, or else null.
		object[] args = method.GetParameters().Select((p, i) => i + 3 < w.Length ? Arg(w[i + 3], p.ParameterType)
			: p.HasDefaultValue ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
		object result = method.Invoke(target, args);
		if (method.ReturnType != typeof(void))
			Console.WriteLine(result);
	}

	/// <summary>
	/// Converts one word to the parameter's type: an object name for GameObject, for BaseEventData
	/// (as its selectedObject) or for a component type (null if the object lacks one); a member
	/// name for an enum; otherwise Convert, so "3" becomes an int.
	/// </summary>
	static object Arg (string text, Type type) =>
		type == typeof(GameObject) ? Find(text) :
		type == typeof(BaseEventData) ? new BaseEventData { selectedObject = Find(text) } :
		typeof(Component).IsAssignableFrom(type) ? Find(text).GetComponent(type) :
		type.IsEnum ? Enum.Parse(type, text) :
		Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

	static void Show (GameObject g)
	{
		// The object's line shows activeInHierarchy, which is false under any inactive ancestor,
		// while each child's line shows only its own flag.
		Console.WriteLine($"{g.name} active={g.activeInHierarchy} position={g.transform.position} rotation={g.transform.eulerAngles}");
		for (int i = 0; i < g.transform.childCount; i++)
			Console.WriteLine($"  child {i}: {g.transform.GetChild(i).name} active={g.transform.GetChild(i).gameObject.activeSelf}");
		// Skip(1) passes over the Transform, which the GameObject constructor always adds first.
		foreach (Component c in g.GetComponents<Component>().Skip(1))
		{
			Console.WriteLine("  " + c);
			// Fields are listed only for the game's own scripts, from the script's class up
			// through its bases, stopping before MonoBehaviour.
			if (c.GetType().Assembly != typeof(Component).Assembly)
				for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						Console.WriteLine($"    {f.Name}={Format(f.GetValue(c))}");
		}
	}

	/// <summary>
	/// Collections print as [a, b], nested ones recursively; a string is IEnumerable too, so it is
	/// excluded and printed whole.
	/// </summary>
	static string Format (object value) => value is IEnumerable list && !(value is string)
		? "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]" : value?.ToString() ?? "null";
}
