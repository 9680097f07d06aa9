// Stand-in for the Unity player loop: the scene's objects, the lifecycle messages in Unity's order
// (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationPause/Quit),
// Invoke, coroutines, Instantiate and Destroy. The host (the example or a test) builds a scene between
// BeginScene and EndScene and then runs frames with RunFrames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class PendingInvoke
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeat;
		}

		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		static bool loading;
		static bool hasPendingScene;
		static object pendingScene;

		/// Builds the named scene when the game calls SceneManager.LoadScene; null logs the call and does nothing.
		public static Action<object> SceneBuilder;
		public static bool IsLoading { get { return loading; } }

		/// A fresh, empty scene: every object goes, time starts again, PlayerPrefs are read anew from their file.
		public static void Reset()
		{
			loading = false;
			foreach (GameObject go in scene.Where(g => g.transform.parent == null).ToList()) if (!go.destroyed) DestroyNow(go);
			scene.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			loading = false;
			hasPendingScene = false;
			Time.ResetClock();
			PlayerPrefs.Reload();
		}

		/// Objects made from now on wait for EndScene before they get Awake, as in a scene being loaded.
		public static void BeginScene() { loading = true; }

		/// Ends loading: fills the serialized fields left unset (as a loaded scene leaves none unset),
		/// then sends Awake and OnEnable to every active object.
		public static void EndScene() { EndScene(true); }
		/// Fills the unset serialized fields now, so the host can set what a job needs on the objects made.
		public static void FillUnsetFields() { SceneFiller.FillScene(scene); }
		/// The host's part of a prefab: fills the hierarchy's unset fields as a saved prefab has them, then takes it
		/// out of the scene, an asset that Instantiate copies.
		public static GameObject MakePrefab(GameObject root)
		{
			List<GameObject> parts = root.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
			SceneFiller.FillPrefab(parts);
			parts = root.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
			foreach (GameObject go in parts) { go.inScene = false; scene.Remove(go); }
			return root;
		}
		public static void EndScene(bool fillUnsetFields)
		{
			if (fillUnsetFields) SceneFiller.FillScene(scene);
			loading = false;
			foreach (GameObject go in scene.Where(g => g.transform.parent == null).ToList())
				if (go.activeInHierarchy) Activate(go);
		}

		public static void RunFrames(int frames) { RunFrames(frames, 1f / 30f); }
		public static void RunFrames(int frames, float deltaTime)
		{
			for (int i = 0; i < frames; i++) Frame(deltaTime);
		}
		public static void RunSeconds(float seconds, float deltaTime = 1f / 30f)
		{
			RunFrames(Mathf.CeilToInt(seconds / deltaTime), deltaTime);
		}

		static void Frame(float dt)
		{
			if (hasPendingScene) DoLoadScene();
			Time.Advance(dt);
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.started && mb.awoken && mb.isActiveAndEnabled && !mb.destroyed)
				{
					mb.started = true;
					object r = Call(mb, "Start", null, true);
					if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r, "Start");
				}
			}
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "Update", null, true);
			RunInvokes();
			RunCoroutines(false);
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "LateUpdate", null, true);
			RunCoroutines(true);
			RunDestroyQueue();
			Input.EndFrame();
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToList())
				if (!go.destroyed)
					foreach (Component c in go.components.ToList())
						if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		/// Sends OnApplicationPause(paused) to every behaviour, as the device does when the app goes to the background.
		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }
		/// Sends OnApplicationQuit to every behaviour.
		public static void Quit() { Broadcast("OnApplicationQuit", null); }
		static void Broadcast(string message, object value)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.awoken && !mb.destroyed) CallMessage(mb, message, value);
		}

		public static void LoadScene(object sceneId)
		{
			pendingScene = sceneId;
			hasPendingScene = true;
		}
		static void DoLoadScene()
		{
			hasPendingScene = false;
			if (SceneBuilder == null)
			{
				Debug.Log("LoadScene(" + pendingScene + "): no scene builder, the scene stays as it is");
				return;
			}
			foreach (GameObject go in scene.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
			BeginScene();
			SceneBuilder(pendingScene);
			EndScene();
		}

		// ---- registry ----
		internal static void Register(GameObject go)
		{
			go.inScene = true;
			scene.Add(go);
		}
		internal static IEnumerable<GameObject> SceneObjects() { return scene.Where(g => !g.destroyed).ToList(); }
		internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
		{
			foreach (GameObject go in SceneObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.components.ToList())
					if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---- lifecycle ----
		internal static void ComponentAdded(Component c)
		{
			if (loading || !c.gameObject.inScene || !c.gameObject.activeInHierarchy) return;
			var b = c as Behaviour;
			if (b == null) return;
			Awaken(b);
		}
		static void Awaken(Behaviour b)
		{
			if (b.destroyed) return;
			if (!b.awoken)
			{
				b.awoken = true;
				if (b is MonoBehaviour) Call(b, "Awake", null, true);
			}
			if (b.enabled && !b.enabledCalled && b.gameObject.activeInHierarchy && !b.destroyed)
			{
				b.enabledCalled = true;
				if (b is MonoBehaviour) Call(b, "OnEnable", null, true);
			}
		}
		static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToList())
			{
				if (!go.activeInHierarchy) return;
				if (c is Behaviour) Awaken((Behaviour)c);
			}
			foreach (Transform child in go.transform.Children)
				if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
		}
		static void Deactivate(GameObject go)
		{
			foreach (Transform child in go.transform.Children)
				if (child.gameObject.selfActive) Deactivate(child.gameObject);
			foreach (Component c in go.components.ToList())
			{
				var mb = c as MonoBehaviour;
				if (mb == null) continue;
				coroutines.RemoveAll(co => co.owner == mb);
				if (mb.enabledCalled)
				{
					mb.enabledCalled = false;
					Call(mb, "OnDisable", null, true);
				}
			}
		}
		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (loading || !go.inScene) return;
			if (active) Activate(go); else Deactivate(go);
		}
		internal static void EnabledChanged(Behaviour b)
		{
			if (loading || !b.gameObject.inScene || !b.gameObject.activeInHierarchy) return;
			if (b.enabled) Awaken(b);
			else if (b.enabledCalled)
			{
				b.enabledCalled = false;
				if (b is MonoBehaviour) Call(b, "OnDisable", null, true);
			}
		}

		// ---- destroy ----
		internal static void QueueDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}
		static void RunDestroyQueue()
		{
			var due = destroyQueue.Where(p => p.Value <= Time.time).ToList();
			destroyQueue.RemoveAll(p => p.Value <= Time.time);
			foreach (var p in due) if (!p.Key.destroyed) DestroyNow(p.Key);
		}
		internal static void DestroyNow(Object obj)
		{
			var go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy && go.inScene) Deactivate(go);
				SendDestroy(go);
				go.transform.Detach();
				MarkDestroyed(go);
				return;
			}
			var c = obj as Component;
			if (c != null)
			{
				// Destroying a Transform is ignored silently here; Unity also leaves it in place,
				// but logs an error.
				if (c is Transform) return;
				var b = c as Behaviour;
				if (b != null && b.enabledCalled)
				{
					b.enabledCalled = false;
					if (b is MonoBehaviour) Call(b, "OnDisable", null, true);
				}
				if (b != null && b.awoken && b is MonoBehaviour) Call(b, "OnDestroy", null, true);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(co => co.owner == c);
				invokes.RemoveAll(i => i.target == c);
				return;
			}
			obj.destroyed = true;
		}
		static void SendDestroy(GameObject go)
		{
			foreach (Transform child in go.transform.Children) SendDestroy(child.gameObject);
			foreach (Component c in go.components.ToList())
			{
				var mb = c as MonoBehaviour;
				if (mb != null && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy", null, true);
			}
		}
		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform child in go.transform.Children) MarkDestroyed(child.gameObject);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				coroutines.RemoveAll(co => co.owner == c);
				invokes.RemoveAll(i => i.target == c);
			}
			go.destroyed = true;
			scene.Remove(go);
		}

		// ---- messages by name ----
		static MethodInfo FindMethod(Type type, string name, object value)
		{
			string key = type.FullName + ":" + name + ":" + (value == null ? "" : value.GetType().FullName);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				var candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToList();
				found = candidates.FirstOrDefault(m => m.GetParameters().Length == 1 && value != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
					?? candidates.FirstOrDefault(m => m.GetParameters().Length == 0)
					?? candidates.FirstOrDefault(m => m.GetParameters().Length == 1 && value == null && !m.GetParameters()[0].ParameterType.IsValueType);
			}
			methodCache[key] = found;
			return found;
		}
		static object Call(Object target, string name, object value, bool optional)
		{
			MethodInfo m = FindMethod(target.GetType(), name, value);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}
		/// Calls a method by name the way SendMessage and Invoke do (a method returning IEnumerator runs
		/// as a coroutine); false when the object has no such method.
		internal static bool CallMessage(Object target, string name, object value)
		{
			if (FindMethod(target.GetType(), name, value) == null) return false;
			object r = Call(target, name, value, false);
			if (r is IEnumerator && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, (IEnumerator)r, name);
			return true;
		}
		internal static IEnumerator CallEnumerator(MonoBehaviour target, string name, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), name, value);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) return null;
			return (IEnumerator)m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
		{
			invokes.Add(new PendingInvoke { target = target, method = method, due = Time.time + Math.Max(0f, delay), repeat = repeat });
		}
		internal static void CancelInvokes(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == target && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return invokes.Any(i => i.target == target && (method == null || i.method == method));
		}
		static void RunInvokes()
		{
			foreach (PendingInvoke inv in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
			{
				if (!invokes.Contains(inv)) continue;
				if (inv.repeat > 0f) inv.due += inv.repeat; else invokes.Remove(inv);
				if (inv.target.destroyed) continue;
				if (!CallMessage(inv.target, inv.method, null))
					Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy && !loading)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, root = routine, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == owner && match(c)).ToList())
			{
				co.done = true;
				coroutines.Remove(co);
			}
		}
		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.waitingFor;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt;
			if (w is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= co.resumeAt;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
			return co.startedFrame < Time.frameCount;
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.owner.destroyed || !coroutines.Contains(co)) continue;
				if (Ready(co, endOfFrame)) Step(co);
			}
		}
		static void Step(Coroutine co)
		{
			while (true)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					more = false;
					co.stack.Clear();
				}
				if (co.done) return;
				if (!more)
				{
					if (co.stack.Count > 0) co.stack.Pop();
					if (co.stack.Count == 0)
					{
						co.done = true;
						coroutines.Remove(co);
						return;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator && !(y is CustomYieldInstruction))
				{
					co.stack.Push((IEnumerator)y);
					continue;
				}
				co.waitingFor = y;
				co.startedFrame = Time.frameCount;
				if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is WaitForSecondsRealtime) co.resumeAt = Time.realtimeSinceStartup + ((WaitForSecondsRealtime)y).waitTime;
				return;
			}
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation, bool worldPositionStays = true)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject sourceGo = original as GameObject ?? (original as Component)?.gameObject;
			if (sourceGo == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				SceneFiller.CopySerialized(original, copy, new Dictionary<Object, Object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject clone = CloneHierarchy(sourceGo, map);
			foreach (var pair in map.ToList()) SceneFiller.CopySerialized(pair.Key, pair.Value, map);
			clone.name = sourceGo.name + "(Clone)";
			if (parent != null) clone.transform.SetParent(parent, worldPositionStays && position == null);
			if (position != null) clone.transform.position = position.Value;
			if (rotation != null) clone.transform.rotation = rotation.Value;
			loading = wasLoading;
			if (!loading && clone.activeInHierarchy) Activate(clone);
			return original is GameObject ? (Object)clone : map[original];
		}
		static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name);
			go.selfActive = source.selfActive;
			go.tag = source.tag;
			go.layer = source.layer;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = go.AddComponent(c.GetType());
				if (c is Behaviour) ((Behaviour)copy).enabled = ((Behaviour)c).enabled;
				map[c] = copy;
			}
			Transform st = source.transform, ct = go.transform;
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			var srt = st as RectTransform;
			var crt = ct as RectTransform;
			crt.sizeDelta = srt.sizeDelta; crt.anchorMin = srt.anchorMin; crt.anchorMax = srt.anchorMax; crt.pivot = srt.pivot;
			foreach (Transform child in st.Children)
			{
				GameObject cc = CloneHierarchy(child.gameObject, map);
				cc.transform.SetParent(ct, false);
				cc.transform.localPosition = child.localPosition;
			}
			return go;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeAt;
		internal int startedFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	/// <summary>
	/// This stub runs no FixedUpdate step, so Ready falls through to its last case and a coroutine
	/// yielding this resumes on the next frame, as for a yielded null; Unity resumes it after the
	/// next FixedUpdate.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}
	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		public float waitTime { get; set; }
		readonly float until;
		public WaitForSecondsRealtime(float time) { waitTime = time; until = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		/// <summary>
		/// Here it is always equal to time and is not set back to zero when LoadScene builds a new
		/// scene, unlike Unity, where it counts from the last scene load.
		/// </summary>
		public static float timeSinceLevelLoad { get { return time; } }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;

		internal static void ResetClock()
		{
			deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			unscaledTime += dt;
			// Here realtimeSinceStartup advances by the host's step for each frame rather than by
			// the wall clock as in Unity, so WaitForSecondsRealtime ends after simulated frames.
			// For example, 30 frames of 1/30 s advance it by 1 s, however long the run takes.
			realtimeSinceStartup += dt;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// The header text is dropped in this stub; Unity's HeaderAttribute keeps it in a public field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	/// <summary>
	/// min and max are not kept here; Unity's RangeAttribute exposes them as public fields.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	/// <summary>
	/// The tooltip text is not kept here; Unity's TooltipAttribute exposes it as a public field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	/// <summary>
	/// The height is not kept here; Unity's SpaceAttribute exposes it as a public field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public readonly Type type; public RequireComponent(Type type) { this.type = type; } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	/// <summary>
	/// The menu item name is not kept here; Unity's ContextMenu keeps it in a public field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}
