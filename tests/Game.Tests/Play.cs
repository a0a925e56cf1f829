using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the console player does: a fresh scene and prefs file, "GameObject" with
// Game, frames and clicks through the engine stand-in; the log is kept for the asserts.
static class Play
{
	const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-prefs.json");
	static StringWriter log = new StringWriter();

	public static Game Game { get; private set; }

	// A new player: empty prefs but for the given keys, then the game starts with the seed.
	public static Game Start(int seed = 1, params (string key, object value)[] saved)
	{
		Environment.SetEnvironmentVariable("GAME_PREFS", prefs);
		File.Delete(prefs);
		Engine.Reset();
		foreach (var (key, value) in saved)
		{
			if (value is int i) PlayerPrefs.SetInt(key, i);
			else PlayerPrefs.SetString(key, value.ToString());
		}
		return Restart(seed);
	}

	// Starts the game again on what was saved.
	public static Game Restart(int seed = 1)
	{
		Engine.Reset();
		UnityEngine.Random.InitState(seed);
		log = new StringWriter();
		Console.SetOut(log);
		Game = new GameObject("GameObject").AddComponent<Game>();
		Engine.Step(Engine.FRAME);
		return Game;
	}

	public static string Log()
	{
		string text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}

	public static void Click(string name)
	{
		Assert.Equal("clicked " + name, Engine.Click(name));
		Engine.Step(Engine.FRAME);
	}

	// Opens the theme with that number, as a player picks it on the carousel page it was saved on.
	public static Game Theme(int theme, int seed = 1, params (string key, object value)[] saved)
	{
		Start(seed, saved.Append(("Theme", (object)theme)).ToArray());
		Click("theme_" + ThemeName(theme));
		return Game;
	}

	public static string ThemeName(int theme) { return Enum.GetName(Type("Themes"), theme); }

	// Spins and waits until the spin has ended, the credits counted up included.
	public static void Spin(string button = "bt_spin")
	{
		Click(button);
		Settle();
	}

	public static void Settle()
	{
		for (int i = 0; i < 3000 && Get<bool>("isSpinning"); i++) Engine.Step(Engine.FRAME);
		Assert.False(Get<bool>("isSpinning"));
	}

	// The stops at the centre of every reel, machine after machine.
	public static string[] Centre()
	{
		return Engine.Show().Split('\n').Where(l => l.EndsWith(" y=0") && l.Contains("/item_") && !l.Contains("_on]"))
			.Select(l => l.Trim().Split(']')[0].Split('/').Last()).ToArray();
	}

	public static T Get<T>(string field) { return (T)typeof(Game).GetField(field, ALL).GetValue(Game); }

	public static void Set(string field, object value) { typeof(Game).GetField(field, ALL).SetValue(Game, value); }

	public static object Call(string method, params object[] args) { return typeof(Game).GetMethod(method, ALL).Invoke(Game, args); }

	public static System.Type Type(string nested) { return typeof(Game).GetNestedType(nested, BindingFlags.NonPublic); }
}
