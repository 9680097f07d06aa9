// Stand-in for UnityEngine.PlayerPrefs: kept for real in Application.persistentDataPath/PlayerPrefs.json,
// written on every change, so a new process (or a fresh scene, through Reload) reads the values back.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.json";
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

		/// Drops the values held in memory; the next call reads the file again.
		internal static void Reload() { values = null; }

		static Dictionary<string, object> Values
		{
			get
			{
				string path = FilePath;
				// The cached values are tied to the current persistentDataPath, so the file under
				// the new folder is read when that path changes; Unity's store does not live in
				// that folder.
				if (values != null && loadedFrom == path) return values;
				values = new Dictionary<string, object>();
				loadedFrom = path;
				if (File.Exists(path))
				{
					using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
					{
						foreach (JsonProperty p in doc.RootElement.EnumerateObject())
						{
							string type = p.Value.GetProperty("type").GetString();
							JsonElement v = p.Value.GetProperty("value");
							if (type == "int") values[p.Name] = v.GetInt32();
							else if (type == "float") values[p.Name] = v.GetSingle();
							else values[p.Name] = v.GetString();
						}
					}
				}
				return values;
			}
		}

		static void Write(Dictionary<string, object> all)
		{
			string path = FilePath;
			using (var stream = new MemoryStream())
			{
				using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
				{
					w.WriteStartObject();
					foreach (KeyValuePair<string, object> pair in all)
					{
						w.WriteStartObject(pair.Key);
						if (pair.Value is int) { w.WriteString("type", "int"); w.WriteNumber("value", (int)pair.Value); }
						else if (pair.Value is float) { w.WriteString("type", "float"); w.WriteNumber("value", (float)pair.Value); }
						else { w.WriteString("type", "string"); w.WriteString("value", (string)pair.Value); }
						w.WriteEndObject();
					}
					w.WriteEndObject();
				}
				string temp = path + ".tmp";
				File.WriteAllBytes(temp, stream.ToArray());
				File.Move(temp, path, true);
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			Write(values);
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
			if (Values.Remove(key)) Write(values);
		}
		public static void DeleteAll()
		{
			Values.Clear();
			Write(values);
		}
		public static void Save()
		{
			Write(Values);
		}
	}
}
