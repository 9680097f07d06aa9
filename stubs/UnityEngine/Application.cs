// Stand-in for UnityEngine.Debug, Application, Screen, SleepTimeout, DeviceOrientation, Input and KeyCode:
// logs go to standard output; the device settings are plain values a host or test may set; nothing is opened.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		static void Write(object message, LogType type)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine(text);
			Application.Report(text, type);
		}
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void Log(object message, Object context) { Write(message, LogType.Log); }
		public static void LogFormat(string format, params object[] args) { Write(string.Format(format, args), LogType.Log); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogWarning(object message, Object context) { Write(message, LogType.Warning); }
		public static void LogError(object message) { Write(message, LogType.Error); }
		public static void LogError(object message, Object context) { Write(message, LogType.Error); }
		public static void LogErrorFormat(string format, params object[] args) { Write(string.Format(format, args), LogType.Error); }
		public static void LogException(Exception exception) { Write(exception, LogType.Exception); }
		public static void LogException(Exception exception, Object context) { Write(exception, LogType.Exception); }
	}

	public class UnityException : SystemException
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static string persistentPath = Path.Combine(Path.GetTempPath(), "UnityStandIn", "persistent");
		static string dataFolder = Path.Combine(Path.GetTempPath(), "UnityStandIn", "data");

		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		/// Every Debug.Log line, as Unity reports it (a test may listen).
		public static event LogCallback logMessageReceived;
		internal static void Report(string text, LogType type)
		{
			LogCallback handler = logMessageReceived;
			if (handler != null) handler(text, "", type);
		}

		/// The folder for the save, PlayerPrefs and downloads; the host chooses it. Made when read.
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(persistentPath); return persistentPath; }
			set { persistentPath = value; }
		}
		public static string dataPath
		{
			get { Directory.CreateDirectory(dataFolder); return dataFolder; }
			set { dataFolder = value; }
		}
		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string version { get; set; } = "1.0";
		public static string identifier { get; set; } = "com.company.product";
		public static int targetFrameRate { get; set; } = -1;

		/// Opens nothing: the last address asked for is kept here.
		public static string lastOpenedURL { get; set; }
		public static void OpenURL(string url)
		{
			lastOpenedURL = url;
			Debug.Log("Application.OpenURL(" + url + "): not opened here");
		}

		/// Quits nothing: the request is counted.
		public static int quitRequests { get; set; }
		public static void Quit() { quitRequests++; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	/// Keys a host or test presses: a press lasts one frame (cleared by the frame loop's Input.EndFrame).
	public static class Input
	{
		static readonly HashSet<KeyCode> downThisFrame = new HashSet<KeyCode>();

		public static void PressKey(KeyCode key) { downThisFrame.Add(key); }
		public static bool GetKeyDown(KeyCode key) { return downThisFrame.Contains(key); }
		public static bool GetKey(KeyCode key) { return downThisFrame.Contains(key); }
		internal static void EndFrame() { downThisFrame.Clear(); }
	}

	/// Base of the attributes that change how a field shows in the inspector.
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class PropertyAttribute : Attribute
	{
		public int order { get; set; }
	}
}
