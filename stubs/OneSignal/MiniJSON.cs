// Stands in for the small JSON writer bundled with the OneSignal SDK (OneSignalPush.MiniJSON.Json).
// Serialize writes dictionaries, lists, strings, numbers, booleans and null as JSON; anything else
// as its string.
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace OneSignalPush.MiniJSON
{
	public static class Json
	{
		public static string Serialize(object obj)
		{
			StringBuilder sb = new StringBuilder();
			Write(sb, obj);
			return sb.ToString();
		}

		static void Write(StringBuilder sb, object value)
		{
			if (value == null) sb.Append("null");
			else if (value is string) WriteString(sb, (string)value);
			else if (value is bool) sb.Append((bool)value ? "true" : "false");
			else if (value is IDictionary) WriteObject(sb, (IDictionary)value);
			else if (value is IList) WriteArray(sb, (IList)value);
			else if (value is char) WriteString(sb, value.ToString());
			else if (value is float) sb.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
			else if (value is double) sb.Append(((double)value).ToString("R", CultureInfo.InvariantCulture));
			else if (value is decimal) sb.Append(((decimal)value).ToString(CultureInfo.InvariantCulture));
			else if (value is Enum) WriteString(sb, value.ToString());
			else if (value is sbyte || value is byte || value is short || value is ushort || value is int
				|| value is uint || value is long || value is ulong)
				sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
			else WriteString(sb, value.ToString());
		}

		static void WriteObject(StringBuilder sb, IDictionary dict)
		{
			sb.Append('{');
			bool first = true;
			foreach (DictionaryEntry entry in dict)
			{
				if (!first) sb.Append(',');
				first = false;
				WriteString(sb, entry.Key.ToString());
				sb.Append(':');
				Write(sb, entry.Value);
			}
			sb.Append('}');
		}

		static void WriteArray(StringBuilder sb, IList list)
		{
			sb.Append('[');
			bool first = true;
			foreach (object item in list)
			{
				if (!first) sb.Append(',');
				first = false;
				Write(sb, item);
			}
			sb.Append(']');
		}

		static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
		}
	}
}
