// Stands in for Unity's PlayerPrefs: kept in memory, read at start from the file that CYBERDROP_PREFS names
// (default PlayerPrefs.txt in the working folder), written to it on Save() and when the game quits.
// A line a key: the key, a tab, the value. A missing key reads 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public static class PlayerPrefs {

		static string file = Environment.GetEnvironmentVariable("CYBERDROP_PREFS") ?? "PlayerPrefs.txt";
		static Dictionary<string, float> values = Read();

		static Dictionary<string, float> Read () {
			Dictionary<string, float> read = new Dictionary<string, float>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file)) {
					int tab = line.LastIndexOf('\t');
					read[line.Substring(0, tab)] = float.Parse(line.Substring(tab + 1), CultureInfo.InvariantCulture);
				}
			return read;
		}

		static public float GetFloat (string key) {
			float value;
			values.TryGetValue(key, out value);
			return value;
		}

		static public void SetFloat (string key, float value) {
			values[key] = value;
		}

		static public int GetInt (string key) {
			return (int)GetFloat(key);
		}

		static public void SetInt (string key, int value) {
			values[key] = value;
		}

		static public void DeleteAll () {
			values.Clear();
		}

		static public void Save () {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, float> pair in values)
				lines.Add(pair.Key + "\t" + pair.Value.ToString("R", CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}
	}
}
