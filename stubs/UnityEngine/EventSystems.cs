// Stand-in for UnityEngine.EventSystems (UIBehaviour, the pointer handler interfaces, PointerEventData,
// EventSystem with its selected object): no input is read; a test calls the handlers as a tap would.
using System;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

	public class BaseEventData
	{
		readonly EventSystem system;
		public BaseEventData(EventSystem eventSystem) { system = eventSystem; }
		public GameObject selectedObject
		{
			get { return system == null ? null : system.currentSelectedGameObject; }
			set { if (system != null) system.SetSelectedGameObject(value); }
		}
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
		public int pointerId;
		public Vector2 position;
		public Vector2 pressPosition;
		public Vector2 delta;
		public InputButton button;
		public int clickCount;
		public GameObject pointerPress;
		public GameObject pointerEnter;
	}

	public class EventSystem : UIBehaviour
	{
		static EventSystem currentSystem;

		/// The scene's event system; one is made if the scene has none.
		public static EventSystem current
		{
			// Unity returns null here when no event system is enabled; this stub searches the
			// scene, then creates one.
			get
			{
				if (currentSystem == null) currentSystem = FindObjectOfType<EventSystem>();
				if (currentSystem == null) currentSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
				return currentSystem;
			}
			set { currentSystem = value; }
		}

		public GameObject currentSelectedGameObject { get; private set; }
		/// <summary>
		/// Only stores the object; Unity also sends deselect and select events to the old and new
		/// objects.
		/// </summary>
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
	}
}
