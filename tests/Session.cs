using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

// One game a test, started as the host starts it: the host, the game and the stand-ins are
// loaded afresh, so each test has its own engine, PlayerPrefs file and statics.
public sealed class Session : IDisposable
{
	static readonly string dir = AppContext.BaseDirectory;
	readonly AssemblyLoadContext context = new Fresh();
	readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();
	readonly object runner;

	public Session(string savedPrefs = "")
	{
		File.WriteAllText(prefs, savedPrefs.Replace(' ', '\n'));
		runner = Activator.CreateInstance(context.LoadFromAssemblyPath(dir + "Host.dll").GetType("CommandRunner"), prefs, output);
	}

	// A player who has unlocked three levels: the game opens on the menu.
	public static Session Menu(string savedPrefs = "")
	{
		Session session = new Session("UnlockedLevels=3 " + savedPrefs);
		session.Run("wait 0.1");
		return session;
	}

	// Runs the host's commands, one a line, and returns what they caused, without their echoes.
	public string Run(string commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string line in commands.Split('\n'))
			runner.GetType().GetMethod("Run").Invoke(runner, new object[] { line.Trim() });
		return string.Join("\n", output.ToString().Substring(start).Split('\n').Where(l => !l.StartsWith("> ")));
	}

	public bool IsActive(string name)
	{
		string shown = Run("show " + name);
		return shown.StartsWith(name) && !shown.Split('\n')[0].Contains("(inactive)");
	}

	public string Saved(string key)
	{
		return File.ReadAllLines(prefs).Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).FirstOrDefault();
	}

	// Sets a stand-in's value that only a test may set, such as a paid purchase.
	public void SetStandIn(string type, string field, object value)
	{
		context.Assemblies.First(a => a.GetName().Name == "Stubs").GetType(type)
			.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
	}

	public void Dispose()
	{
		File.Delete(prefs);
		context.Unload();
	}

	class Fresh : AssemblyLoadContext
	{
		public Fresh() : base(true) { }

		protected override Assembly Load(AssemblyName name)
		{
			return new[] { "Host", "Game", "Stubs" }.Contains(name.Name) ? LoadFromAssemblyPath(dir + name.Name + ".dll") : null;
		}
	}
}
