// Runs the host's commands against the scenes: tap, key, wait, set, show and quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class CommandRunner
{
	/// <summary>
	/// wait turns seconds into frames of this length: "wait 0.5" gives Math.Round(0.5 / (1/60)) =
	/// 30 frames, and "wait 0.005" rounds to 0 frames.
	/// </summary>
	const float frameTime = 1f / 60f;
	readonly TextWriter output;

	/// <summary>
	/// Output and prefs path reach Engine before the scenes are registered and MainMenu loads, so
	/// that first load already has them.
	/// </summary>
	public CommandRunner(string prefsPath, TextWriter output)
	{
		this.output = output;
		Engine.Out = output;
		Engine.PrefsPath = prefsPath;
		Scenes.Register();
		Engine.LoadScene("MainMenu");
	}

	// Runs one command, echoed before what it causes; false once the session ends.
	public bool Run(string line)
	{
		output.WriteLine("> " + line);
		// rest rejoins the words from the fourth on, so a tap argument or a set value may contain
		// spaces.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", words.Skip(3));
		KeyCode key;
		if (words.Length == 0) return true;
		if (words[0] == "quit") return false;
		// A wait value that is not a number throws from float.Parse; a key name KeyCode does not
		// know falls through to the unknown-command message.
		if (words[0] == "show") Show(words.Length > 1 ? words[1] : null);
		else if (words.Length < 2) output.WriteLine("unknown command: " + line);
		else if (words[0] == "wait")
			for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / frameTime); i > 0; i--) Engine.Frame(frameTime);
		else if (words[0] == "key" && Enum.TryParse(words[1], out key)) { Engine.Press(key); Engine.Frame(frameTime); }
		else if (words[0] == "tap" && words.Length > 2) Tap(words[1], words[2], words.Length > 3 ? rest : null);
		else if (words[0] == "set" && words.Length > 3) Set(words[1], words[2], rest);
		else output.WriteLine("unknown command: " + line);
		return true;
	}

	// A press on a button of an active object: calls that public method of one of its components,
	// as a Button's On Click entry does.
	void Tap(string name, string method, string arg)
	{
		GameObject target = GameObject.Find(name);
		if (target == null) { output.WriteLine(name + " is not an active object"); return; }
		// SetActive is a GameObject method, not a component's, so it is handled here; bool.Parse
		// throws unless the argument is true or false.
		if (method == "SetActive") { target.SetActive(bool.Parse(arg)); return; }
		// The first component with a public instance method of that name and arity (none without
		// an argument, one with it) is called.
		foreach (Component c in Engine.Components(target))
		{
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m != null)
			{
				Engine.Run(() => m.Invoke(c, arg == null ? null : new[] { Parse(arg, m.GetParameters()[0].ParameterType) }));
				return;
			}
		}
		output.WriteLine(name + " has no method " + method);
	}

	// Sets a public field, as the inspector does: set OBJECT COMPONENT.FIELD VALUE.
	void Set(string name, string field, string value)
	{
		// Find also reaches inactive objects. The field must read COMPONENT.FIELD, and the first
		// component whose type name matches is used.
		GameObject target = Find(name);
		string[] parts = field.Split('.');
		Component c = target == null ? null : Engine.Components(target).FirstOrDefault(x => x.GetType().Name == parts[0]);
		FieldInfo f = c == null || parts.Length != 2 ? null : c.GetType().GetField(parts[1]);
		if (f == null) output.WriteLine("no field " + field + " on " + name);
		else f.SetValue(c, Parse(value, f.FieldType));
	}

	static object Parse(string text, Type type)
	{
		// Convert.ChangeType uses the invariant culture, so "1.5" reads as 1.5 in any locale.
		return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	// The active objects, or one object and all its children, with their components' public values.
	void Show(string name)
	{
		if (name == null)
		{
			output.WriteLine("scene " + Application.loadedLevelName);
			foreach (GameObject go in Engine.Roots.Where(go => go.activeInHierarchy)) Print(go, "", false);
		}
		else if (Find(name) is GameObject go) Print(go, "", true);
		else output.WriteLine("no object " + name);
	}

	void Print(GameObject go, string indent, bool all)
	{
		Vector3 p = go.transform.position;
		output.WriteLine(indent + go.name + (go.activeInHierarchy ? "" : " (inactive)") + (p.x != 0 || p.y != 0 || p.z != 0 ? " at " + p : ""));
		foreach (Component c in Engine.Components(go).Where(c => !(c is Transform)))
		{
			// Properties named enabled are skipped and shown as (disabled) instead; values that
			// Value cannot print come back null and are dropped.
			IEnumerable<string> values = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => Value(f.Name, f.GetValue(c)))
				.Concat(c.GetType().GetProperties().Where(p => p.Name != "enabled").Select(p => Value(p.Name, p.GetValue(c)))).Where(v => v != null);
			Behaviour b = c as Behaviour;
			output.WriteLine(indent + "  - " + c.GetType().Name + (b != null && !b.enabled ? " (disabled)" : "") + ": " + string.Join(", ", values));
		}
		// Without a name only children with activeSelf print; a named object prints its inactive
		// children too.
		foreach (GameObject child in Engine.Children(go).Where(child => all || child.activeSelf)) Print(child, indent + "  ", all);
	}

	static string Value(string name, object value)
	{
		// Three decimals at most: 0.33333 prints 0.333 and 2 prints 2.
		if (value is float) return name + "=" + ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		if (value is string || (value is ValueType && !(value is Quaternion))) return name + "=" + value.ToString().Replace("\n", "\\n");
		if (value is AudioClip || value is Sprite) return name + "=" + ((UnityEngine.Object)value).name;
		return null;
	}

	static GameObject Find(string name)
	{
		// GameObject.Find sees only active objects, so the fallback walks each root's tree, parent
		// before children, for the first name match.
		return GameObject.Find(name) ?? Engine.Roots.SelectMany(All).FirstOrDefault(go => go.name == name);
	}

	static IEnumerable<GameObject> All(GameObject go)
	{
		return new[] { go }.Concat(Engine.Children(go).SelectMany(All));
	}
}
