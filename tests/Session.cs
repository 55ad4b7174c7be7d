using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One run of the host on a fresh prefs file, with its printed screen captured.
sealed class Session : IDisposable
{
	public readonly string prefs = Path.GetTempFileName();
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	Host host;

	public Session(string saved = "notNewPlayer 1", int seed = 1)
	{
		File.WriteAllText(prefs, saved);
		PlayerPrefs.path = prefs;
		UnityEngine.Random.InitState(seed);
		Console.SetOut(output);
		host = new Host();
	}

	// Runs the command lines and returns what was printed since the last call.
	public string Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			host.Command(line);
		}
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	public static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static GameObject[] Tagged(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag).OrderBy(o => Math.Abs(o.transform.position.x)).ToArray();
	}

	public static GameObject Player => GameObject.Find("Player");

	// Keeps the wolves away, for jobs that don't need them.
	public static void NoWolves()
	{
		Find<WolfGenerator>("WolfArmy").CancelInvoke("Generate");
	}

	// Puts the player at x, facing the given way.
	public void Stand(float x, int facing)
	{
		Do(facing == 1 ? "right 0.02" : "left 0.02");
		Player.transform.position = new Vector3(x, Player.transform.position.y, 0);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}
}
