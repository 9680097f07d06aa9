// Stand-in for UnityEngine.JsonUtility, with Unity's rules: the fields Unity serializes (public or
// [SerializeField], not static/const/readonly/[NonSerialized]) of primitives, strings, enums (as numbers),
// [Serializable] classes and structs, arrays and List<T> of those, and the engine's value types; no
// properties or dictionaries; object references written as {"instanceID":n}. Missing keys leave a field as is.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class JsonUtility
	{
		const int MaxDepth = 10;
		static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject) };

		public static string ToJson(object obj) { return ToJson(obj, false); }
		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			Type t = obj.GetType();
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsArray || IsList(t)) return "{}";
			var w = new Writer { pretty = prettyPrint };
			WriteObject(w, obj, 0);
			return w.sb.ToString();
		}

		public static T FromJson<T>(string json)
		{
			object o = FromJson(json, typeof(T));
			return o == null ? default(T) : (T)o;
		}
		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrWhiteSpace(json)) throw new ArgumentException("JSON parse error: The document is empty.");
			if (typeof(Component).IsAssignableFrom(type) || typeof(ScriptableObject).IsAssignableFrom(type))
				throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
			object target = New(type);
			Overwrite(json, target);
			return target;
		}
		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			if (objectToOverwrite == null) throw new ArgumentNullException("objectToOverwrite");
			if (string.IsNullOrWhiteSpace(json)) throw new ArgumentException("JSON parse error: The document is empty.");
			Overwrite(json, objectToOverwrite);
		}

		static void Overwrite(string json, object target)
		{
			JsonDocument doc;
			try
			{
				doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
			}
			catch (JsonException e)
			{
				throw new ArgumentException("JSON parse error: " + e.Message);
			}
			using (doc)
			{
				if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
				ReadObject(doc.RootElement, target, 0);
			}
		}

		// ---- which fields ----
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			var chain = new List<Type>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType) && !engineBases.Contains(t); t = t.BaseType) chain.Add(t);
			chain.Reverse();
			foreach (Type t in chain)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (Kind(f.FieldType, true) != null) yield return f;
				}
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }
		static bool IsPlain(Type t) { return t.IsPrimitive || t.IsEnum || t == typeof(string); }
		static bool IsComposite(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsArray || IsList(t) || t.IsAbstract || t.IsInterface) return false;
			if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t) || t.IsPointer) return false;
			return t.IsDefined(typeof(SerializableAttribute), false) && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>));
		}
		/// "plain", "object", "ref" or "list"; null for a type Unity does not serialize.
		static string Kind(Type t, bool allowCollection)
		{
			if (t == typeof(decimal) || t == typeof(IntPtr) || t == typeof(UIntPtr)) return null;
			if (IsPlain(t)) return "plain";
			if (typeof(Object).IsAssignableFrom(t)) return "ref";
			if (t.IsArray || IsList(t))
			{
				if (!allowCollection) return null;
				Type e = t.IsArray ? (t.GetArrayRank() == 1 ? t.GetElementType() : null) : t.GetGenericArguments()[0];
				return e != null && Kind(e, false) != null ? "list" : null;
			}
			return IsComposite(t) ? "object" : null;
		}
		static Type ElementType(Type t) { return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0]; }

		static object New(Type t)
		{
			if (t.IsValueType) return Activator.CreateInstance(t);
			ConstructorInfo c = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return c != null ? c.Invoke(null) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
		}

		// ---- writing ----
		/// Unity's layout: compact, or indented by four spaces with one value a line.
		class Writer
		{
			public readonly StringBuilder sb = new StringBuilder();
			public bool pretty;
			int indent;
			readonly Stack<bool> first = new Stack<bool>();

			void Line() { sb.Append('\n').Append(' ', indent * 4); }
			public void Open(char c) { sb.Append(c); indent++; first.Push(true); }
			public void Close(char c)
			{
				indent--;
				if (!first.Pop() && pretty) Line();
				sb.Append(c);
			}
			public void Next()
			{
				if (!first.Peek()) sb.Append(',');
				first.Pop();
				first.Push(false);
				if (pretty) Line();
			}
			public void Name(string name) { Next(); sb.Append(Quote(name)).Append(pretty ? ": " : ":"); }
			public void Raw(string text) { sb.Append(text); }
		}
		static string Quote(string s) { return "\"" + JavaScriptEncoder.UnsafeRelaxedJsonEscaping.Encode(s) + "\""; }

		static void WriteObject(Writer w, object obj, int depth)
		{
			w.Open('{');
			if (depth <= MaxDepth)
				foreach (FieldInfo f in Fields(obj.GetType()))
				{
					w.Name(f.Name);
					WriteValue(w, f.GetValue(obj), f.FieldType, depth);
				}
			w.Close('}');
		}
		static void WriteValue(Writer w, object v, Type t, int depth)
		{
			switch (Kind(t, true))
			{
				case "plain": w.Raw(Plain(v, t)); break;
				case "ref":
					w.Open('{');
					w.Name("instanceID");
					w.Raw(((Object)v) == null ? "0" : ((Object)v).GetInstanceID().ToString(CultureInfo.InvariantCulture));
					w.Close('}');
					break;
				case "list":
					w.Open('[');
					if (v != null && depth < MaxDepth)
						foreach (object e in (IEnumerable)v)
						{
							w.Next();
							WriteValue(w, e, ElementType(t), depth + 1);
						}
					w.Close(']');
					break;
				default:
					WriteObject(w, v ?? New(t), depth + 1);
					break;
			}
		}
		static string Plain(object v, Type t)
		{
			if (t == typeof(string)) return Quote((string)v ?? "");
			if (t == typeof(bool)) return (bool)v ? "true" : "false";
			if (t.IsEnum) return Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture);
			if (t == typeof(float) || t == typeof(double))
			{
				string s = t == typeof(float) ? ((float)v).ToString("R", CultureInfo.InvariantCulture) : ((double)v).ToString("R", CultureInfo.InvariantCulture);
				return s.IndexOfAny(new[] { '.', 'E', 'e', 'N', 'I' }) < 0 ? s + ".0" : s;
			}
			if (t == typeof(char)) return ((int)(char)v).ToString(CultureInfo.InvariantCulture);
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		// ---- reading ----
		static void ReadObject(JsonElement e, object target, int depth)
		{
			if (depth > MaxDepth) return;
			foreach (FieldInfo f in Fields(target.GetType()))
			{
				JsonElement v;
				if (!e.TryGetProperty(f.Name, out v)) continue;
				bool ok;
				object value = ReadValue(v, f.FieldType, f.GetValue(target), depth, out ok);
				if (ok) f.SetValue(target, value);
			}
		}
		static object ReadValue(JsonElement v, Type t, object current, int depth, out bool ok)
		{
			ok = false;
			switch (Kind(t, true))
			{
				case "plain": return ReadPlain(v, t, out ok);
				case "ref": return null;
				case "list":
				{
					if (v.ValueKind != JsonValueKind.Array) return null;
					Type et = ElementType(t);
					var items = new List<object>();
					foreach (JsonElement item in v.EnumerateArray())
					{
						bool eok;
						object x = ReadValue(item, et, null, depth + 1, out eok);
						items.Add(eok ? x : Default(et));
					}
					ok = true;
					if (t.IsArray)
					{
						Array a = Array.CreateInstance(et, items.Count);
						for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
						return a;
					}
					var list = (IList)Activator.CreateInstance(t);
					foreach (object x in items) list.Add(x);
					return list;
				}
				default:
				{
					if (v.ValueKind != JsonValueKind.Object) return null;
					object target = current ?? New(t);
					ReadObject(v, target, depth + 1);
					ok = true;
					return target;
				}
			}
		}
		static object Default(Type t)
		{
			if (t == typeof(string)) return "";
			if (t.IsValueType) return Activator.CreateInstance(t);
			return IsComposite(t) ? New(t) : null;
		}
		static object ReadPlain(JsonElement v, Type t, out bool ok)
		{
			ok = true;
			try
			{
				if (t == typeof(string))
				{
					if (v.ValueKind == JsonValueKind.String) return v.GetString();
					if (v.ValueKind == JsonValueKind.Null) return "";
					return v.GetRawText();
				}
				if (t == typeof(bool))
				{
					if (v.ValueKind == JsonValueKind.True) return true;
					if (v.ValueKind == JsonValueKind.False) return false;
					if (v.ValueKind == JsonValueKind.Number) return v.GetDouble() != 0;
					if (v.ValueKind == JsonValueKind.String) return bool.Parse(v.GetString());
				}
				else
				{
					double d;
					if (v.ValueKind == JsonValueKind.Number) d = v.GetDouble();
					else if (v.ValueKind == JsonValueKind.String) d = double.Parse(v.GetString(), CultureInfo.InvariantCulture);
					else if (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False) d = v.ValueKind == JsonValueKind.True ? 1 : 0;
					else { ok = false; return null; }
					if (t.IsEnum) return Enum.ToObject(t, (long)d);
					if (t == typeof(float)) return (float)d;
					if (t == typeof(double)) return d;
					if (t == typeof(long) && v.ValueKind == JsonValueKind.Number && v.TryGetInt64(out long l)) return l;
					if (t == typeof(ulong) && v.ValueKind == JsonValueKind.Number && v.TryGetUInt64(out ulong ul)) return ul;
					if (t == typeof(char)) return (char)(long)d;
					return Convert.ChangeType(Math.Truncate(d), t, CultureInfo.InvariantCulture);
				}
			}
			catch (FormatException) { }
			catch (OverflowException) { }
			ok = false;
			return null;
		}
	}
}
