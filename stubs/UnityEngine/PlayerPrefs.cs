// Stand-in for Unity's PlayerPrefs: keys live in memory, Save writes them all to the file that the environment
// variable PLAYERPREFS_FILE names (playerprefs.txt by default), and the next start reads that file back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

		static PlayerPrefs()
		{
			Load();
		}

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out var value) && value is int number ? number : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out var value) && value is string text ? text : "";
		}

		/// <summary>
		/// One line a key: its kind, its name and its value, split by tabs.
		/// </summary>
		public static void Save()
		{
			File.WriteAllLines(path, values.Select(pair => (pair.Value is int ? "int" : "string") + "\t" + pair.Key + "\t" + pair.Value));
		}

		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(path))
			{
				return;
			}
			foreach (var line in File.ReadAllLines(path))
			{
				var parts = line.Split('\t', 3);
				values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : parts[2];
			}
		}
	}
}
