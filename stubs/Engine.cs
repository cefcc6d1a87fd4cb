// Stand-in for the Unity engine's player loop, not Unity's code: scenes and prefabs registered by
// the host, the life cycle calls (Awake, OnEnable, Start, Update, OnDisable) found by name,
// Invoke and coroutines on scaled time, Destroy at the end of the frame, scene loads that keep
// DontDestroyOnLoad objects, and the key pressed for the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Job
		{
			public MonoBehaviour owner;
			public double due;
			public int frame;
			public string method;
			public float repeat = -1f;
			public IEnumerator routine;
			public bool endOfFrame;
			public Object victim;
		}

		public static TextWriter Out = Console.Out;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<Job> jobs = new List<Job>();
		static readonly List<Object> doomed = new List<Object>();
		static List<Action> answers = new List<Action>();
		internal static bool loading;
		internal static double now;
		internal static int frameCount;
		internal static string pendingScene;
		internal static KeyCode pressedKey;

		public static string PrefsPath { set { PlayerPrefs.path = value; } }
		public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }
		public static IEnumerable<Component> Components(GameObject go) { return go.components; }
		public static IEnumerable<GameObject> Children(GameObject go) { return go.transform.children.Select(t => t.gameObject).ToArray(); }

		public static void AddScene(string name, Action build) { sceneNames.Add(name); scenes[name] = build; }
		public static void AddPrefab(string path, Func<GameObject> build) { prefabBuilders[path] = build; }
		public static void Press(KeyCode key) { pressedKey = key; }

		// Takes an object built by the host out of the scene: an asset that Instantiate copies.
		public static GameObject Asset(GameObject go)
		{
			roots.Remove(go);
			go.isAsset = true;
			return go;
		}

		internal static GameObject Prefab(string path)
		{
			if (!prefabs.ContainsKey(path) && prefabBuilders.ContainsKey(path))
			{
				bool wasLoading = loading;
				loading = true;
				prefabs[path] = Asset(prefabBuilders[path]());
				loading = wasLoading;
			}
			return prefabs.ContainsKey(path) ? prefabs[path] : null;
		}

		// An SDK's answer, given on the next frame.
		public static void Answer(Action answer) { answers.Add(answer); }

		public static void LoadScene(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered.");
				return;
			}
			foreach (GameObject go in roots.ToArray())
				if (!go.keep) DestroyNow(go);
			Application.loadedLevel = sceneNames.IndexOf(name);
			Application.loadedLevelName = name;
			loading = true;
			scenes[name]();
			loading = false;
			foreach (GameObject go in roots.Where(go => !go.keep && go.activeSelf).ToArray()) Activate(go, true);
		}

		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			List<Action> due = answers;
			answers = new List<Action>();
			foreach (Action answer in due) Run(answer);
			List<MonoBehaviour> behaviours = Active().SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in behaviours)
				if (b.started && Runs(b)) Call(b, "Update");
			foreach (Job job in jobs.ToArray())
				if (!job.endOfFrame && job.frame <= frameCount && now >= job.due - 1e-6) { jobs.Remove(job); RunJob(job); }
			foreach (Job job in jobs.ToArray())
				if (job.endOfFrame) { jobs.Remove(job); RunJob(job); }
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
			foreach (Object obj in doomed.ToArray()) DestroyNow(obj);
			doomed.Clear();
			pressedKey = KeyCode.None;
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && !b.doomed && !b.gameObject.doomed && b.enabled && b.gameObject.activeInHierarchy;
		}

		// Active objects, parents before their children.
		internal static IEnumerable<GameObject> Active()
		{
			return roots.ToArray().Where(go => go.activeInHierarchy).SelectMany(ActiveTree);
		}
		static IEnumerable<GameObject> ActiveTree(GameObject go)
		{
			return new[] { go }.Concat(go.transform.children.ToArray().Where(t => t.gameObject.activeSelf).SelectMany(t => ActiveTree(t.gameObject)));
		}

		internal static GameObject Root(Object obj)
		{
			return obj as GameObject ?? ((Component)obj).gameObject;
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			Live(b, b.enabled && !b.destroyed && b.gameObject.activeInHierarchy);
		}

		// OnEnable once a behaviour runs, OnDisable once it stops.
		internal static void Live(MonoBehaviour b, bool on)
		{
			if (b.live == on) return;
			b.live = on;
			Call(b, on ? "OnEnable" : "OnDisable");
		}

		// Awake and OnEnable, or OnDisable, through an object and its active children.
		internal static void Activate(GameObject go, bool on)
		{
			if (loading || go.activeInHierarchy != on) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (on) Wake(b);
				else
				{
					Live(b, false);
					jobs.RemoveAll(job => job.owner == (object)b && job.routine != null);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Activate(child.gameObject, on);
		}

		internal static void Call(MonoBehaviour target, string method)
		{
			for (Type type = target.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					Run(() => m.Invoke(target, null));
					return;
				}
			}
		}

		// An exception in a script is printed and the frames go on.
		public static void Run(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Out.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}

		internal static void Schedule(Job job)
		{
			job.frame = frameCount + 1;
			jobs.Add(job);
		}

		static void RunJob(Job job)
		{
			if (job.owner is MonoBehaviour && job.owner.destroyed) return;
			if (job.victim != null) Destroy(job.victim, 0f);
			else if (job.routine != null) Step(job);
			else
			{
				Call(job.owner, job.method);
				if (job.repeat >= 0f) { job.due += job.repeat; Schedule(job); }
			}
		}

		// Runs a coroutine to its next yield and waits as the yielded value asks.
		internal static void Step(Job job)
		{
			bool more = false;
			Run(() => more = job.routine.MoveNext());
			if (!more) return;
			object wait = job.routine.Current;
			job.endOfFrame = wait is WaitForEndOfFrame;
			// Any other yielded value, a Coroutine or null alike, resumes after one frame, unlike
			// Unity, where yielding a coroutine waits until that coroutine has ended.
			job.due = now + (wait is WaitForSeconds ? ((WaitForSeconds)wait).seconds : 0f);
			Schedule(job);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			if (t > 0f) { Schedule(new Job { victim = obj, due = now + t }); return; }
			obj.doomed = true;
			doomed.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			// No OnDestroy is ever sent here, unlike Unity, which calls it on each script of a
			// destroyed object and on a destroyed script.
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go != null)
			{
				if (go.activeInHierarchy) { go.active = false; Activate(go, false); }
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				roots.Remove(go);
				MarkDestroyed(go);
			}
			else if (component != null)
			{
				if (component is MonoBehaviour) Live((MonoBehaviour)component, false);
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		// Copies an object and its children; references inside the copy point into the copy.
		internal static Object Instantiate(Object original, Action<Transform> place)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(Root(original), copies);
			foreach (Component c in copies.Values.OfType<Component>()) Remap(c, copies);
			if (place != null) place(copy.transform);
			if (copy.activeSelf) Activate(copy, true);
			return copies[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
		{
			// The copy keeps its source's name, unlike Unity, whose Instantiate adds "(Clone)" to
			// the name of the top object it copies.
			GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
			copies[source] = go;
			copies[source.transform] = go.transform;
			Transform t = go.transform, s = source.transform;
			t.position = s.position; t.localPosition = s.localPosition; t.localScale = s.localScale;
			t.rotation = s.rotation; t.localEulerAngles = s.localEulerAngles;
			foreach (Component c in source.components.Skip(1))
			{
				// MemberwiseClone copies every field, private and unserialized ones included,
				// unlike Unity, whose Instantiate copies only serialized fields and leaves the
				// rest at their defaults.
				Component clone = (Component)c.Clone();
				clone.gameObject = go;
				MonoBehaviour b = clone as MonoBehaviour;
				if (b != null) b.awoken = b.started = b.live = false;
				go.components.Add(clone);
				copies[c] = clone;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copies).transform.SetParent(t);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> copies)
		{
			// Only fields holding an Object or an Object array are pointed into the copy; a List
			// field still holds the very list the original holds, unlike Unity, which remaps
			// references inside serialized lists too.
			for (Type type = c.GetType(); type.Assembly != typeof(Engine).Assembly; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Object value = f.GetValue(c) as Object;
					Object[] array = f.GetValue(c) as Object[];
					if (value != null && copies.ContainsKey(value)) f.SetValue(c, copies[value]);
					else if (array != null)
					{
						array = (Object[])array.Clone();
						for (int i = 0; i < array.Length; i++)
							if (array[i] != null && copies.ContainsKey(array[i])) array[i] = copies[array[i]];
						f.SetValue(c, array);
					}
				}
		}
	}
}
