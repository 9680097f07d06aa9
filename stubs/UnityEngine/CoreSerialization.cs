// Stand-in for Unity's serialized-field handling: which fields a scene or prefab keeps (public or
// [SerializeField], not [NonSerialized]), the copy Instantiate makes of them, and the filling of the
// fields a loaded scene never leaves unset (see DESIGN: "Loading a scene is the host's part").
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class SceneFiller
	{
		static readonly Assembly engine = typeof(Object).Assembly;
		static readonly Type[] coreTypes = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform), typeof(GameObject), typeof(ScriptableObject) };

		static bool IsGameType(Type t) { return t.Assembly != engine; }

		/// The fields Unity serializes on a type of the game: public or [SerializeField], not static, const, readonly or [NonSerialized].
		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && !coreTypes.Contains(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
					if (!IsGameType(t)) { yield return f; continue; }
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) yield return f;
				}
			}
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && t != typeof(string) && !typeof(Object).IsAssignableFrom(t)
				&& !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsArray;
		}
		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		// ---- Instantiate ----
		internal static void CopySerialized(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
			{
				object v = f.GetValue(from);
				bool ok;
				object copy = CopyValue(v, f.FieldType, map, 0, out ok);
				if (ok) f.SetValue(to, copy);
			}
		}
		static object CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth, out bool ok)
		{
			ok = true;
			if (v == null) return null;
			if (v is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)v, out mapped) ? mapped : v;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return v;
			// Structs are returned unchanged, so an Object reference inside a serializable struct
			// keeps pointing at the original rather than being remapped to the clone's copy as
			// Unity's Instantiate does.
			if (t.IsValueType) return v;
			if (depth > 10) { ok = false; return null; }
			if (t.IsArray)
			{
				var src = (Array)v;
				Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++)
				{
					bool eok;
					object e = CopyValue(src.GetValue(i), t.GetElementType(), map, depth + 1, out eok);
					if (eok) dst.SetValue(e, i);
				}
				return dst;
			}
			if (IsList(t))
			{
				var dst = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v)
				{
					bool eok;
					object e = CopyValue(item, t.GetGenericArguments()[0], map, depth + 1, out eok);
					dst.Add(eok ? e : null);
				}
				return dst;
			}
			if (IsSerializableClass(t))
			{
				object dst = Activator.CreateInstance(t, true);
				foreach (FieldInfo f in SerializedFields(t))
				{
					bool fok;
					object e = CopyValue(f.GetValue(v), f.FieldType, map, depth + 1, out fok);
					if (fok) f.SetValue(dst, e);
				}
				return dst;
			}
			ok = false;
			return null;
		}

		// ---- filling a loaded scene ----
		/// In a prefab (prefab true) a field of a game component type gets the prefab's own object of that type or
		/// stays null: a prefab holds no reference to a scene object.
		static bool prefab;
		internal static void FillPrefab(List<GameObject> parts) { prefab = true; try { FillScene(parts); } finally { prefab = false; } }
		internal static void FillScene(List<GameObject> scene)
		{
			var done = new HashSet<Component>();
			bool more = true;
			while (more)
			{
				more = false;
				foreach (GameObject go in scene.ToList())
				{
					if (go.destroyed) continue;
					foreach (Component c in go.components.ToList())
					{
						if (c.destroyed || !IsGameType(c.GetType()) || !done.Add(c)) continue;
						FillObject(c, c, scene, 0);
						more = true;
					}
				}
			}
		}

		static void FillObject(object target, Component owner, List<GameObject> scene, int depth)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				if (!IsGameType(f.DeclaringType)) continue;
				object v = f.GetValue(target);
				Type t = f.FieldType;
				if (v != null)
				{
					if (depth < 10 && !(v is Object) && IsSerializableClass(v.GetType())) FillObject(v, owner, scene, depth + 1);
					continue;
				}
				object made = Make(t, f.Name, owner, scene, depth);
				if (made != null) f.SetValue(target, made);
			}
		}

		static object Make(Type t, string fieldName, Component owner, List<GameObject> scene, int depth)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (IsList(t)) return Activator.CreateInstance(t);
			if (t == typeof(GameObject)) return Widget(fieldName, owner).gameObject;
			if (typeof(Component).IsAssignableFrom(t))
			{
				if (t.IsAbstract || t.IsInterface) return ExistingOf(t, scene);
				if (IsGameType(t))
				{
					Object existing = ExistingOf(t, scene);
					if (existing != null || prefab) return existing;
					return new GameObject(t.Name).AddComponent(t);
				}
				Transform w = Widget(fieldName, owner);
				return typeof(Transform).IsAssignableFrom(t) ? w : (object)w.gameObject.AddComponent(t);
			}
			if (typeof(Object).IsAssignableFrom(t))
			{
				if (IsGameType(t) || t.IsAbstract || typeof(ScriptableObject).IsAssignableFrom(t)) return null;
				var art = (Object)Activator.CreateInstance(t, true);
				art.name = fieldName;
				return art;
			}
			if (depth < 10 && IsSerializableClass(t))
			{
				object inst = Activator.CreateInstance(t, true);
				FillObject(inst, owner, scene, depth + 1);
				return inst;
			}
			return null;
		}

		static Object ExistingOf(Type t, List<GameObject> scene)
		{
			foreach (GameObject go in scene)
				foreach (Component c in go.components)
					if (!c.destroyed && t.IsInstanceOfType(c)) return c;
			return null;
		}

		static Transform Widget(string name, Component owner)
		{
			var go = new GameObject(name);
			go.transform.SetParent(owner.transform, false);
			return go.transform;
		}
	}
}
