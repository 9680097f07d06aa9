// Stand-in for UnityEngine.WWW and the Android bridge (AndroidJavaObject, AndroidJavaClass). There is no
// network here: a WWW is done at once with an error and never connects. Java calls are recorded, not made.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Obsolete("Use UnityWebRequest")]
	public class WWW : CustomYieldInstruction, IDisposable
	{
		public const string NoNetwork = "no network here";

		public WWW(string url)
		{
			this.url = url;
			Debug.Log("WWW " + url + ": " + NoNetwork);
		}
		public string url { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public string error { get { return NoNetwork; } }
		public string text { get { return ""; } }
		public byte[] bytes { get { return new byte[0]; } }
		public Texture2D texture { get { return new Texture2D(128, 128) { name = "" }; } }
		public override bool keepWaiting { get { return false; } }
		public void Dispose() { }
	}

	/// A Java object on the device: every call is recorded (here and in the shared log); results are defaults.
	public class AndroidJavaObject : IDisposable
	{
		/// Every construction and call, as "class.method(args)", across all objects.
		public static readonly List<string> log = new List<string>();
		public readonly List<string> calls = new List<string>();
		public string className { get; private set; }

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Record("<init>", args);
		}
		AndroidJavaObject(string className, bool returned) { this.className = className; }

		void Record(string method, object[] args)
		{
			string line = className + "." + method + "(" + string.Join(", ", (args ?? new object[0]).Select(a => a == null ? "null" : a is AndroidJavaObject ? ((AndroidJavaObject)a).className : a.ToString())) + ")";
			calls.Add(line);
			log.Add(line);
		}
		static T Result<T>(string method)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(method, true);
			return default(T);
		}

		public void Call(string methodName, params object[] args) { Record(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return Result<T>(methodName); }
		public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return Result<T>(methodName); }
		public T Get<T>(string fieldName) { Record("get " + fieldName, null); return Result<T>(fieldName); }
		public void Set<T>(string fieldName, T val) { Record("set " + fieldName, new object[] { val }); }
		public T GetStatic<T>(string fieldName) { Record("get " + fieldName, null); return Result<T>(fieldName); }
		public void SetStatic<T>(string fieldName, T val) { Record("set " + fieldName, new object[] { val }); }
		public void Dispose() { Record("dispose", null); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
