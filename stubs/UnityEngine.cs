// Stand-in for the Unity engine (UnityEngine), not Unity's code: only the members the game's
// scripts use. Objects, components and their life cycle behave as in Unity where the scripts rest
// on it; the frame loop, scenes and prefabs are in Engine.cs. Art, sound and cameras only hold
// their values.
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
		internal bool destroyed, doomed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		internal Object Clone() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj) { Engine.Root(obj).keep = true; }
		public static Object Instantiate(Object original) { return Engine.Instantiate(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate(original, t => { t.position = position; t.rotation = rotation; });
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			return Engine.Active().SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, isAsset, keep;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.roots.Add(this);
		}
		public GameObject() : this("New Game Object") { }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null ? !isAsset : transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Activate(this, value);
		}
		public T GetComponent<T>() where T : class
		{
			return components.FirstOrDefault(c => c is T && !c.destroyed) as T;
		}
		public GameObject gameObject { get { return this; } }
		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy && !Engine.loading && component is MonoBehaviour behaviour) Engine.Wake(behaviour);
			return component;
		}
		/// <summary>
		/// Compares the whole name only, unlike Unity's GameObject.Find, which also takes a path
		/// with slashes between parent and child names.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(go => go.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(go => go.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		/// <summary>
		/// These fields are independent and never update each other or follow the parent, unlike
		/// Unity, where setting position changes localPosition and moving a parent moves its
		/// children.
		/// </summary>
		public Vector3 position, localPosition, localScale = Vector3.one, localEulerAngles;
		public Quaternion rotation;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void SetParent(Transform newParent) { SetParent(newParent, true); }
		/// <summary>
		/// worldPositionStays is ignored, since no position is recomputed on a parent change; in
		/// Unity true keeps the world position and false keeps the local one.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			bool was = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove(this); else Engine.roots.Remove(gameObject);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this); else Engine.roots.Add(gameObject);
			if (was != gameObject.activeInHierarchy) Engine.Activate(gameObject, !was);
		}
		public void SetSiblingIndex(int index)
		{
			List<Transform> siblings = parentTransform.children;
			siblings.Remove(this);
			siblings.Insert(Math.Max(0, Math.Min(index, siblings.Count)), this);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour behaviour && behaviour.awoken) Engine.Live(behaviour, value && gameObject.activeInHierarchy);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Schedule(new Engine.Job { owner = this, method = methodName, due = Engine.now + time, repeat = repeatRate });
		}
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
				return null;
			}
			Engine.Step(new Engine.Job { owner = this, routine = routine });
			return new Coroutine();
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine { }
	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static string productName = "Shooter", bundleIdentifier = "com.example.shooter";
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void LoadLevel(int index) { Engine.pendingScene = Engine.sceneNames[index]; }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	// Saved values live in a plain text file, one "key=value" a line, written on every change.
	public static class PlayerPrefs
	{
		internal static string path = "playerprefs.txt";
		static Dictionary<string, string> saved;

		static Dictionary<string, string> Saved
		{
			get
			{
				if (saved == null)
				{
					saved = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('=')))
							saved[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return saved;
			}
		}
		static void Set(string key, string value)
		{
			Saved[key] = value;
			File.WriteAllLines(path, saved.Select(pair => pair.Key + "=" + pair.Value));
		}
		public static bool HasKey(string key) { return Saved.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Saved.ContainsKey(key) && int.TryParse(saved[key], out value) ? value : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static string GetString(string key) { return Saved.ContainsKey(key) ? saved[key] : string.Empty; }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Prefab(path); }
		/// <summary>
		/// Frees nothing and returns nothing, unlike Unity, which unloads unreferenced assets and
		/// returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.pressedKey == key; }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Out.WriteLine(message); }
		public static void LogWarning(object message) { Engine.Out.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Engine.Out.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			// t is not clamped, unlike Unity's Vector3.Lerp, which clamps it to 0 to 1: t = 1.5
			// from (0,0,0) to (2,0,0) gives (3,0,0) here and (2,0,0) in Unity.
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public override string ToString() { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// The struct has no fields, so identity holds no values, unlike Unity's, which is x, y, z
		/// = 0 and w = 1.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color grey { get { return new Color(.5f, .5f, .5f, 1); } }
		public static Color yellow { get { return new Color(1, .92f, .016f, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public override string ToString() { return string.Format("RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum TextAnchor { LowerCenter }
	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		/// <summary>
		/// Gives the first camera on any active object, whatever its tag or enabled state, unlike
		/// Unity, which returns the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public void Play() { }
		public void PlayOneShot(AudioClip clip) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class TextAreaAttribute : Attribute { }
	public class HideInInspector : Attribute { }
}
