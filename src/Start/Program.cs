/*
 * Reads --scene and --seed values, takes any other argument as the script file, with the last one
 * winning, and runs that script or standard input.
 */
using System;
using System.IO;
using UnityEngine;

public static class Program {

	public static void Main (string[] args) {
		int scene = 0, seed = Environment.TickCount;
		string file = null;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--scene")
				scene = int.Parse(args[++i]);
			else if (args[i] == "--seed")
				seed = int.Parse(args[++i]);
			else
				file = args[i];
		}
		Scenes.Register();
		PlayScript.Run(scene, seed, file == null ? Console.In.ReadToEnd() : File.ReadAllText(file));
	}
}
