// Starts a game in the player and plays the commands read from standard input, one a line.
using System;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		if (args.Length != 1 || (args[0] != "tk2d" && args[0] != "doctor"))
		{
			Console.Error.WriteLine("usage: dotnet run --project player -- tk2d|doctor");
			return 2;
		}
		var player = new Player(args[0], Console.Out);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) player.Run(line);
		return 0;
	}
}
