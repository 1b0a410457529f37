// Start program: runs the game's scenes on the engine stand-in, driven by commands typed on standard input.
using System;

public static class Program
{
	public static void Main()
	{
		Commands.Start();
		Console.WriteLine(Commands.help);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Commands.Execute(line, Console.Out);
	}
}
