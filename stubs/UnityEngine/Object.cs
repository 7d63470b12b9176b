// Stand-in for the Unity engine: objects, components and the player loop that sends Unity's
// messages. Written from what the game's scripts, the start and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;
		public override string ToString () => name;
		internal Object Clone () => (Object)MemberwiseClone();

		/// <summary>
		/// Clones the whole hierarchy with its components; references inside it point at the clones.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation, Transform parent = null)
		{
			var map = new Dictionary<object, object>();
			GameObject copy = original.Copy(map);
			// Only fields that hold an Object or an Object[] are pointed at the clones. A List or
			// a struct holding references keeps the originals, whereas Unity remaps those too.
			foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(c), map));
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.parent = parent;
			return copy;
		}

		static object Remap (object value, Dictionary<object, object> map)
		{
			if (value is Object[] array)
			{
				array = (Object[])array.Clone();
				for (int i = 0; i < array.Length; i++)
					array[i] = (Object)Remap(array[i], map);
				return array;
			}
			return value != null && map.TryGetValue(value, out object copy) ? copy : value;
		}

		/// <summary>
		/// The cast makes destroying a component throw in this stub, where Unity removes just that
		/// component. The object dies at the end of the frame, or at the end of the next Frame call
		/// if it is destroyed between frames.
		/// </summary>
		public static void Destroy (Object obj) => Player.doomed.Add((GameObject)obj);

		public static void DontDestroyOnLoad (Object target) => ((GameObject)target).kept = true;

		public static Object FindObjectOfType (Type type) =>
			Player.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();
		bool active = true;
		internal bool kept;
		public int layer;
		public Transform transform;

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			// This stub sends no OnEnable or OnDisable, unlike Unity; it only drops coroutines
			// whose owners are no longer active in the hierarchy.
			active = value;
			Player.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// Unity sends Awake and OnEnable when a component is added; this stub never sends
			// Awake, and Start waits for the next Frame.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
		public Component GetComponent (Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T> () => components.OfType<T>().ToArray();

		/// <summary>
		/// Finds an active object by name, or by a "Parent/Child" path.
		/// </summary>
		public static GameObject Find (string name)
		{
			string[] path = name.Split('/');
			return Player.objects.FirstOrDefault(g => g.activeInHierarchy && g.Matches(path, path.Length - 1));
		}

		bool Matches (string[] path, int i) =>
			name == path[i] && (i == 0 || transform.parent != null && transform.parent.gameObject.Matches(path, i - 1));

		internal IEnumerable<GameObject> Tree () =>
			new[] { this }.Concat(transform.children.ToArray().SelectMany(t => t.gameObject.Tree()));

		internal GameObject Copy (Dictionary<object, object> map)
		{
			var copy = new GameObject(name) { layer = layer, active = active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Skip(1))
			{
				var clone = (Component)c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(map).transform.Attach(copy.transform);
			return copy;
		}

		internal void Kill ()
		{
			transform.Attach(null);
			foreach (GameObject g in Tree().ToArray())
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				Player.objects.Remove(g);
			}
			Player.routines.RemoveAll(r => r.owner.destroyed);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T>();
		public override string ToString () => name + " (" + GetType().Name + ")";
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var r = new Routine { owner = this, body = routine };
			Player.routines.Add(r);
			r.Step();
			return new Coroutine();
		}

		public void Invoke (string methodName, float time) => StartCoroutine(Call(methodName, time));

		IEnumerator Call (string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Player.Send(this, methodName);
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	class Routine
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal float until;
		internal int frame;

		internal void Step ()
		{
			frame = Time.frameCount;
			bool more = false;
			Player.Guard(() => more = body.MoveNext());
			if (!more)
				Player.routines.Remove(this);
			else
				until = body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }

	/// <summary>
	/// Stand-in only: the part of Unity's player that the host (example/) calls. One Frame() call
	/// is one frame of frameTime seconds.
	/// </summary>
	public static class Player
	{
		public const float frameTime = 0.02f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>The scene's objects, active or not, in the order they were made.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static bool inFrame;
		internal static string nextScene;

		/// <summary>Starts the game anew: nothing is kept from before, then the scene loads.</summary>
		public static void Boot (string scene)
		{
			foreach (GameObject g in objects.ToArray())
				g.Kill();
			SceneManager.LoadScene(scene);
		}

		/// <summary>Takes a hierarchy out of the scene: a prefab that only Instantiate uses.</summary>
		public static void Asset (GameObject prefab)
		{
			foreach (GameObject g in prefab.Tree())
				objects.Remove(g);
		}

		internal static void Load (string scene)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.transform.root.gameObject.kept)
					g.Kill();
			scenes[scene]();
		}

		public static void Frame ()
		{
			inFrame = true;
			Time.frameCount++;
			Time.time += frameTime;
			Time.deltaTime = frameTime;
			for (bool more = true; more; )
			{
				more = false;
				foreach (MonoBehaviour b in Live().Where(b => !b.started))
				{
					b.started = more = true;
					Send(b, "Start");
				}
			}
			// FixedUpdate runs exactly once per frame here, while Unity runs it on its own fixed
			// timestep, zero or more times a frame.
			Message("FixedUpdate");
			Physics.Check();
			Message("Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.frame < Time.frameCount && Time.time >= r.until)
					r.Step();
			Message("LateUpdate");
			foreach (GameObject g in doomed)
				g.Kill();
			doomed.Clear();
			inFrame = false;
			if (nextScene != null)
			{
				string scene = nextScene;
				nextScene = null;
				Load(scene);
			}
		}

		static IEnumerable<MonoBehaviour> Live () =>
			objects.ToArray().SelectMany(g => g.GetComponents<MonoBehaviour>())
				.Where(b => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy);

		static void Message (string message)
		{
			foreach (MonoBehaviour b in Live().Where(b => b.started))
				Send(b, message);
		}

		internal static void Send (object target, string message, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				Guard(() => method.Invoke(target, args));
		}

		/// <summary>An exception in the game's code is logged, and the frame or the host goes on.</summary>
		public static void Guard (Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				e = e is TargetInvocationException t ? t.InnerException : e;
				Debug.Log(e.GetType().Name + ": " + e.Message);
			}
		}
	}
}
