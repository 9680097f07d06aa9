// Stand-in for Unity's built-in components (Animator, AudioSource, Camera, SpriteRenderer, TextMesh,
// BoxCollider, ParticleSystem, CanvasRenderer), RectTransformUtility and the immediate-mode GUI:
// plain components that remember what they were told (a test can read it); nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// Remembers parameters and triggers; it has no state machine: the current state is what a test sets.
	public class Animator : Behaviour
	{
		/// Every SetTrigger call, in order.
		public readonly List<string> triggers = new List<string>();
		/// Triggers set and not yet reset.
		public readonly HashSet<string> pendingTriggers = new HashSet<string>();
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		/// The state GetCurrentAnimatorStateInfo reports ("" for none).
		public string stateName = "";
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetTrigger(string name) { triggers.Add(name); pendingTriggers.Add(name); }
		public void ResetTrigger(string name) { pendingTriggers.Remove(name); }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
		/// Goes straight to the state: it becomes the current state.
		public void Play(string stateName) { this.stateName = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(stateName); }
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state ?? ""; }
		public bool IsName(string name) { return state.Length > 0 && (name == state || name.EndsWith("." + state)); }
	}

	/// Remembers what it played; a clip plays until Stop or Pause, or until its length has passed when not looping.
	public class AudioSource : Behaviour
	{
		float vol = 1f;
		bool playing;
		float startedAt;

		public AudioClip clip;
		public bool mute;
		public bool loop;
		public float pitch = 1f;
		public bool playOnAwake = true;
		/// Every clip started by Play or PlayOneShot, in order.
		public readonly List<AudioClip> playedClips = new List<AudioClip>();
		public int playCount { get; private set; }
		public int stopCount { get; private set; }

		public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
		public bool isPlaying
		{
			get
			{
				if (!playing) return false;
				if (!loop && clip != null && clip.length > 0f && Time.time - startedAt >= clip.length / Math.Max(0.01f, Math.Abs(pitch))) playing = false;
				return playing;
			}
		}
		public void Play()
		{
			playing = true;
			startedAt = Time.time;
			playCount++;
			playedClips.Add(clip);
		}
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { playedClips.Add(clip); }
		public void Stop() { playing = false; stopCount++; }
		public void Pause() { playing = false; }
		public void UnPause() { playing = true; }
	}

	/// An orthographic camera: screen pixels map to world units through orthographicSize.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public bool orthographic = true;
		public float fieldOfView = 60f;
		public Color backgroundColor = Color.black;

		/// The scene's enabled camera tagged MainCamera, else its first enabled camera, else a new "Main Camera".
		public static Camera main
		{
			get
			{
				Camera[] all = FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray();
				Camera cam = all.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? all.FirstOrDefault();
				if (cam != null) return cam;
				var go = new GameObject("Main Camera");
				go.tag = "MainCamera";
				return go.AddComponent<Camera>();
			}
		}

		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * UnitsPerPixel, c.y + (position.y - Screen.height / 2f) * UnitsPerPixel, c.z + position.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / UnitsPerPixel + Screen.width / 2f, (position.y - c.y) / UnitsPerPixel + Screen.height / 2f, position.z - c.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 s = WorldToScreenPoint(position);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
		public bool flipY;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public float characterSize = 1f;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public int playCount { get; private set; }
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; playCount++; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}

	/// The colour a UI graphic is drawn with on top of its own colour (what CrossFadeAlpha/Color change).
	public class CanvasRenderer : Component
	{
		Color color = Color.white;
		public Color GetColor() { return color; }
		public void SetColor(Color c) { color = c; }
		public float GetAlpha() { return color.a; }
		public void SetAlpha(float alpha) { color.a = alpha; }
	}

	public static class RectTransformUtility
	{
		/// The screen point in the rect's local space: through the camera when one is given, else as a world point (overlay canvas).
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// Draws nothing; buttons are never pressed.
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static bool Button(Rect position, string text) { return false; }
	}
}
