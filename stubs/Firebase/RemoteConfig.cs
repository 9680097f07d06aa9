// Stands in for Firebase Remote Config (namespace Firebase.RemoteConfig), the old static API.
// No network: nothing is fetched, so a value is the default set with SetDefaults (the game sets none;
// a test may), or empty for any other key.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Firebase.RemoteConfig
{
	public struct ConfigValue
	{
		readonly string value;

		internal ConfigValue(string value)
		{
			this.value = value;
		}

		public string StringValue { get { return value ?? ""; } }
		/// 0 when empty.
		public long LongValue { get { return string.IsNullOrEmpty(value) ? 0L : long.Parse(value, CultureInfo.InvariantCulture); } }
		/// True for "true" (any case) or "1".
		public bool BooleanValue { get { return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) || value == "1"; } }
	}

	public static class FirebaseRemoteConfig
	{
		static readonly Dictionary<string, string> defaults = new Dictionary<string, string>();

		/// Replaces the defaults; values are kept as their invariant strings.
		public static void SetDefaults(IDictionary<string, object> defaultValues)
		{
			defaults.Clear();
			foreach (KeyValuePair<string, object> pair in defaultValues)
				defaults[pair.Key] = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
		}

		public static ConfigValue GetValue(string key)
		{
			string value;
			return new ConfigValue(defaults.TryGetValue(key, out value) ? value : "");
		}
	}
}
