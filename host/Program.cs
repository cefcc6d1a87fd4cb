// The start: plays the engine's part for the game's scripts. Reads one command a line from
// standard input until "quit" or the end of input; see README.md.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		int prefs = Array.IndexOf(args, "--prefs");
		CommandRunner runner = new CommandRunner(prefs >= 0 && prefs + 1 < args.Length ? args[prefs + 1] : "player.prefs", Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null && runner.Run(line)) { }
	}
}
