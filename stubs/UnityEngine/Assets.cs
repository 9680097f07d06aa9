// Stand-in for Unity's assets and UnityEngine.Resources: TextAsset read from the files under the output's
// Resources folder; Sprite, Texture2D, AudioClip, RuntimeAnimatorController and prefabs as blank
// placeholders named after their path; AnimationCurve evaluated for real. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] textExtensions = { ".txt", ".xml", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml", ".fnt" };
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// The folder Unity calls Resources: src/Resources, copied beside the program.
		public static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		/// The host's part: puts an asset (a prefab it built, a sprite...) at a path, as the project would hold it.
		public static void Register(string path, Object asset) { assets[Key(path, asset.GetType())] = asset; }

		static string Key(string path, Type t) { return t.Name + ":" + path.Trim('/'); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type t = systemTypeInstance;
			path = path.Trim('/');
			Object found = assets.Where(p => p.Key.EndsWith(":" + path) && t.IsInstanceOfType(p.Value) && p.Value != null).Select(p => p.Value).FirstOrDefault();
			if (found != null) return found;
			if (t.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = FindFile(path);
				if (file != null) return FromFile(file);
				if (t == typeof(TextAsset) || t == typeof(Object)) return null;
			}
			// For most types a path with no asset makes a blank object of the asked type here,
			// named after the path's last part and kept for later loads; Unity returns null when
			// nothing is at the path.
			Object made = Placeholder(t, LastSegment(path));
			if (made != null) assets[Key(path, t)] = made;
			return made;
		}

		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string folder = path.Trim('/');
			string prefix = folder.Length == 0 ? "" : folder + "/";
			var found = new List<Object>();
			foreach (KeyValuePair<string, Object> p in assets.OrderBy(p => p.Key, StringComparer.Ordinal))
			{
				string assetPath = p.Key.Substring(p.Key.IndexOf(':') + 1);
				if ((assetPath.StartsWith(prefix) || assetPath == folder) && systemTypeInstance.IsInstanceOfType(p.Value) && p.Value != null) found.Add(p.Value);
			}
			string dir = Path.Combine(Root, folder);
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) && Directory.Exists(dir))
				foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
					if (textExtensions.Contains(Path.GetExtension(file).ToLowerInvariant())) found.Add(FromFile(file));
			return found.ToArray();
		}

		static string LastSegment(string path) { int i = path.LastIndexOf('/'); return i < 0 ? path : path.Substring(i + 1); }

		static string FindFile(string path)
		{
			string full = Path.Combine(Root, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string name = Path.GetFileName(full);
			return Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == name && textExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
				.OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
		}
		static TextAsset FromFile(string file)
		{
			var asset = new TextAsset(File.ReadAllBytes(file));
			asset.name = Path.GetFileNameWithoutExtension(file);
			return asset;
		}

		/// A blank stand-in for art or a prefab the project would hold: named after the path's last part.
		static Object Placeholder(Type t, string name)
		{
			if (t == typeof(GameObject)) return GameObject.CreateAsset(name);
			if (t == typeof(Object) || t.IsAbstract || t.Assembly != typeof(Object).Assembly) return null;
			if (typeof(Component).IsAssignableFrom(t) || typeof(ScriptableObject).IsAssignableFrom(t) || t == typeof(TextAsset)) return null;
			var asset = (Object)Activator.CreateInstance(t, true);
			asset.name = name;
			return asset;
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset() : this("") { }
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes) { data = bytes; }

		public string text
		{
			get
			{
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, skip, data.Length - skip);
			}
		}
		public byte[] bytes { get { return (byte[])data.Clone(); } }
		public override string ToString() { return text; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	/// A texture's pixels are kept (blank ones are opaque white); GetPixel wraps around as Unity's default does.
	public class Texture2D : Texture
	{
		Color[] pixels;
		Texture2D() : this(128, 128) { }
		public Texture2D(int width, int height)
		{
			base.width = width;
			base.height = height;
		}
		public Color GetPixel(int x, int y)
		{
			if (pixels == null || width <= 0 || height <= 0) return Color.white;
			x = ((x % width) + width) % width;
			y = ((y % height) + height) % height;
			return pixels[y * width + x];
		}
		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= width || y >= height) return;
			if (pixels == null) pixels = Enumerable.Repeat(Color.white, width * height).ToArray();
			pixels[y * width + x] = color;
		}
		/// <summary>
		/// Apply does nothing in this stub; in Unity it uploads the pixels set so far to the GPU.
		/// </summary>
		public void Apply() { }
	}

	public class Sprite : Object
	{
		Sprite() : this(new Texture2D(128, 128), new Rect(0f, 0f, 128f, 128f), new Vector2(0.5f, 0.5f), 100f, Vector4.zero) { }
		Sprite(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, Vector4 border)
		{
			this.texture = texture;
			this.rect = rect;
			this.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
			this.pixelsPerUnit = pixelsPerUnit;
			this.border = border;
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			if (texture == null) return null;
			return new Sprite(texture, rect, pivot, pixelsPerUnit, Vector4.zero) { name = "" };
		}

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return rect; } }
		/// In pixels from the rect's bottom-left corner.
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Vector4 border { get; private set; }
		public Bounds bounds
		{
			get
			{
				var size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
				var center = new Vector3((rect.width / 2f - pivot.x) / pixelsPerUnit, (rect.height / 2f - pivot.y) / pixelsPerUnit, 0f);
				return new Bounds(center, size);
			}
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public int samples { get; private set; }
		public int frequency { get; private set; }
		public int channels { get; private set; }
		/// <summary>
		/// The stream argument is ignored here; Unity's Create uses it to stream the clip's data.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
		}
	}

	public class RuntimeAnimatorController : Object { }

	[Serializable]
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
		}
	}

	/// Hermite curve through its keys; held flat before the first and after the last key.
	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys = new Keyframe[0];
		public AnimationCurve() { }
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToArray(); }
		public int length { get { return keys.Length; } }

		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			Keyframe last = keys[keys.Length - 1];
			if (time >= last.time) return last.value;
			int i = 0;
			while (keys[i + 1].time < time) i++;
			Keyframe a = keys[i], b = keys[i + 1];
			float dt = b.time - a.time;
			if (dt <= 0f) return b.value;
			if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
			float s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * a.outTangent * dt
				+ (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * b.inTangent * dt;
		}
	}
}
