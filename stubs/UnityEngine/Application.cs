// Stand-in for the Unity engine's application and prefs: there is no browser, so an opened address
// is logged, and the prefs live in a file named by GAME_PREFS (default prefs.json beside the program).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// Platform and language are fixed in this stub, unlike Unity, which reports the device's
		/// own.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		public static string temporaryCachePath
		{
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "game-cache")).FullName; }
		}

		public static void OpenURL(string url) { Debug.Log("[open] " + url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("GAME_PREFS") ?? Path.Combine(AppContext.BaseDirectory, "prefs.json"); }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		internal static void Reload() { values = null; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			// All prefs are kept as text, so a digit string stored by SetString also reads back
			// through GetInt, which Unity does not do.
			return Values.TryGetValue(key, out string value) && int.TryParse(value, out int i) ? i : defaultValue;
		}

		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
		}
	}
}
