// The start: begins at the boot scene like the game (or at the scene given), then reads one
// command a line from a file or standard input. See the README for the commands.
using System;
using System.IO;

public static class Program
{
	public static void Main(string[] args)
	{
		string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "word-ring");
		int scene = 0;
		int? seed = null;
		TextReader input = Console.In;
		bool echo = Console.IsInputRedirected;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--data": data = args[++i]; break;
				case "--player": TurnBasedMatches.localPlayer = args[++i]; break;
				case "--seed": seed = int.Parse(args[++i]); break;
				case "--scene": scene = int.Parse(args[++i]); break;
				default: input = File.OpenText(args[i]); echo = true; break;
			}
		}
		Session session = new Session(data, seed);
		session.Begin(scene);
		string line;
		while ((line = input.ReadLine()) != null && line.Trim() != "quit")
		{
			if (echo && line.Trim() != "") Console.WriteLine("> " + line.Trim());
			Console.Write(session.Do(line));
		}
	}
}
