// Test helper: a fresh start of the game through the host, with its own save folder and a seeded Random.
using System;
using System.IO;
using ShipBreakerHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Game state is static and shared by every test, which is why the assembly turns off parallel
/// tests.
/// </summary>
public class Play
{
	public readonly StringWriter Out = new StringWriter();
	public readonly Host Host;
	public readonly string Dir;

	public Play(string dir = null, int seed = 1)
	{
		// A fresh temp folder per instance, so one test's save data never reaches another. Nothing
		// here deletes it.
		Dir = dir ?? Path.Combine(Path.GetTempPath(), "sb-test-" + Guid.NewGuid().ToString("N"));
		Host = new Host(Out);
		// The default seed 1 makes random picks repeat from run to run.
		Host.Start(Dir, seed);
	}

	/// <summary>Runs host commands, one a line.</summary>
	public Play Do(params string[] lines)
	{
		foreach (string l in lines) Host.Do(l);
		return this;
	}

	/// <summary>Waits out the loading scene until the game scene is up.</summary>
	public Play Load() { return Do("wait 3"); }

	/// <summary>Loads the game scene and answers the first start's Google Play Games dialog with "No", as a player
	/// does before the start screen takes a touch.</summary>
	public Play ToGame() { return Do("wait 3", "button No"); }

	/// <summary>Loads the game and starts a run with the start screen's touch-to-play, waiting out the run-in.</summary>
	public Play Run() { return ToGame().Do("wait 0.5", "send StartScreen StartGame", "wait 6"); }

	/// <summary>Nothing went wrong once the run was asked for.</summary>
	public void NoErrorSinceStart() { Assert.DoesNotContain("Error", Log.Substring(Log.IndexOf("> send StartScreen"))); }

	public string Log { get { return Out.ToString(); } }

	public static GameObject Find(string path) { return GameObject.Find(path); }
}
