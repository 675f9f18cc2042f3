using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>Looks up display text by key in the key=value table Localization.txt beside the assembly.</summary>
public static class Localization {
	static Dictionary<string, string> table;

	public static string Get(string key, string caller) {
		if (table == null) {
			table = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Localization.txt"))) {
				int split = line.IndexOf('=');
				if (split > 0) {
					table[line.Substring(0, split)] = line.Substring(split + 1);
				}
			}
		}
		string text;
		if (key != null && table.TryGetValue(key, out text)) {
			return text;
		}
		Debug.LogWarning("Localization has no key \"" + key + "\" (asked by " + caller + ")");
		return key;
	}
}
