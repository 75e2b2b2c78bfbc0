// The start: the host's part of Unity. It sets up the engine stand-in, registers the scenes,
// loads the first one and runs the input script read from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i++) {
			if (args[i] == "--prefs")
				Engine.PrefsPath = args[++i];
			else if (args[i] == "--seed")
				Engine.Seed = int.Parse(args[++i], CultureInfo.InvariantCulture);
		}
		Scenes.Register();
		Engine.LoadLevel(0);
		Engine.Run(Console.In);
	}
}
