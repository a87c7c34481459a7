// Stand-in for UnityEngine's PlayerPrefs: typed keys kept in a JSON file (GAME_PREFS, else PlayerPrefs.json in the working folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	// Read on first use, written on every change: {"ints": {...}, "floats": {...}, "strings": {...}}.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string file;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					Reload();
				}
				return values;
			}
		}

		public static void Reload()
		{
			string env = Environment.GetEnvironmentVariable("GAME_PREFS");
			file = Path.GetFullPath(string.IsNullOrEmpty(env) ? "PlayerPrefs.json" : env);
			values = new Dictionary<string, object>();
			if (!File.Exists(file))
			{
				return;
			}
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
			{
				foreach (JsonProperty section in doc.RootElement.EnumerateObject())
				{
					foreach (JsonProperty p in section.Value.EnumerateObject())
					{
						switch (section.Name)
						{
							case "ints":
								values[p.Name] = p.Value.GetInt32();
								break;
							case "floats":
								values[p.Name] = p.Value.GetSingle();
								break;
							case "strings":
								values[p.Name] = p.Value.GetString();
								break;
						}
					}
				}
			}
		}

		static void Write()
		{
			SortedDictionary<string, int> ints = new SortedDictionary<string, int>(StringComparer.Ordinal);
			SortedDictionary<string, float> floats = new SortedDictionary<string, float>(StringComparer.Ordinal);
			SortedDictionary<string, string> strings = new SortedDictionary<string, string>(StringComparer.Ordinal);
			foreach (KeyValuePair<string, object> p in values)
			{
				if (p.Value is int)
				{
					ints[p.Key] = (int)p.Value;
				}
				else if (p.Value is float)
				{
					floats[p.Key] = (float)p.Value;
				}
				else
				{
					strings[p.Key] = (string)p.Value;
				}
			}
			var all = new Dictionary<string, object> { { "ints", ints }, { "floats", floats }, { "strings", strings } };
			File.WriteAllText(file, JsonSerializer.Serialize(all, new JsonSerializerOptions { WriteIndented = true }));
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			// Each change is written to the file at once, while Unity keeps changes in memory
			// until Save is called or the application quits.
			Write();
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key))
			{
				Write();
			}
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Write();
		}

		public static void Save()
		{
			if (values == null)
			{
				Reload();
			}
			Write();
		}

		// Every key with its value, by key.
		public static IEnumerable<KeyValuePair<string, object>> All
		{
			get
			{
				List<string> keys = new List<string>(Values.Keys);
				keys.Sort(StringComparer.Ordinal);
				foreach (string k in keys)
				{
					yield return new KeyValuePair<string, object>(k, values[k]);
				}
			}
		}
	}
}
