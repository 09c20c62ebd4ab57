/*
 * Replays a script into a freshly started scene with the console captured and returns what was
 * printed. Prefs names the save file for the next Run only, because Run clears it afterwards.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play {

	public static string Prefs;

	public static void Save (string lines) {
		File.WriteAllText(Prefs, lines.Replace(" ", "\n"));
	}

	public static void Fresh () {
		Prefs = Path.Combine(Path.GetTempPath(), "playerprefs-" + Guid.NewGuid() + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS", Prefs);
	}

	public static string Run (int scene, string script, int seed = 1) {
		if (Prefs == null)
			Fresh();
		Scenes.Register();
		TextWriter output = Console.Out, error = Console.Error;
		StringWriter printed = new StringWriter(), errors = new StringWriter();
		Console.SetOut(printed);
		Console.SetError(errors);
		try {
			PlayScript.Run(scene, seed, script);
		} finally {
			Console.SetOut(output);
			Console.SetError(error);
			Prefs = null;
		}
		// Any error line fails the calling test, such as an unknown command, a bad argument or an
		// object that is not there.
		Assert.Equal("", errors.ToString());
		return printed.ToString();
	}
}
