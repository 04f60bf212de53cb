// Base of the tests: each plays a game in a fresh player, after resetting what outlives a scene
// (the PlayerPrefs file, GameManager, Tk2dGameManager). Tests share that state: none run in parallel.
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class PlayTest
{
	/// <summary>
	/// One writer for the whole test. A second Start keeps the earlier text, so a scene loaded
	/// again counts twice unless Clear is called.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	protected Player player;

	protected PlayTest()
	{
		PlayerPrefs.DeleteAll();
		// The singletons are static and outlive a test, so they are cleared here. Otherwise the
		// next test would reuse the last test's level and flags.
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(Tk2dGameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>Starts the game in a new player (a new run of the program), then plays the commands.</summary>
	protected void Start(string game, params string[] commands)
	{
		player = new Player(game, output);
		Play(commands);
	}

	protected void Play(params string[] commands)
	{
		foreach (var command in commands) player.Run(command);
	}

	protected GameObject Get(string name) => player.Get(name);

	protected string Output => output.ToString();

	/// <summary>
	/// Matches whole lines only. The optional \r lets Windows line endings count too.
	/// </summary>
	protected int Count(string line) => Regex.Matches(Output, "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;

	/// <summary>Forgets what was printed so far.</summary>
	protected void Clear() => output.GetStringBuilder().Clear();

	/// <summary>No script threw (the player prints what a script throws, as Unity logs it).</summary>
	protected void NoScriptErrors() => Assert.DoesNotContain("Exception in ", Output);
}
