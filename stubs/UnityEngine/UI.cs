// Stand-in for UnityEngine.UI (Graphic, Image, Text, Selectable, Button, Slider, ScrollRect,
// GridLayoutGroup, ICanvasRaycastFilter): plain components holding their values; no layout, no rendering.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}

	public abstract class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		public CanvasRenderer canvasRenderer
		{
			get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); }
		}

		/// Fades are not animated: the canvas renderer's alpha is set at once.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { canvasRenderer.SetAlpha(alpha); }
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
		{
			CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
		}
		/// <summary>
		/// The colour is set at once, ignoring duration and ignoreTimeScale, whereas Unity fades it
		/// over the given duration.
		/// </summary>
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
		{
			Color c = canvasRenderer.GetColor();
			if (useRGB) { c.r = targetColor.r; c.g = targetColor.g; c.b = targetColor.b; }
			if (useAlpha) c.a = targetColor.a;
			canvasRenderer.SetColor(c);
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
		public bool maskable = true;
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

		float fill = 1f;
		public Sprite sprite;
		public Sprite overrideSprite;
		public Type type;
		public FillMethod fillMethod = FillMethod.Radial360;
		public bool preserveAspect;

		/// Clamped to 0..1.
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
		public void SetNativeSize()
		{
			Sprite s = overrideSprite ?? sprite;
			if (s != null) rectTransform.sizeDelta = s.rect.size;
		}
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
		public TextAnchor alignment;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public bool IsInteractable() { return interactable; }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// A tap: onClick runs when the button is active and interactable, as in Unity.
		public void OnPointerClick(PointerEventData eventData)
		{
			// Any pointer button counts here, while Unity's Button ignores clicks that are not the
			// left button.
			if (isActiveAndEnabled && interactable) onClick.Invoke();
		}
	}

	/// The value is kept within minValue..maxValue (whole numbers when asked); onValueChanged runs when it changes.
	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }

		float min = 0f, max = 1f, current;
		bool whole;
		public SliderEvent onValueChanged = new SliderEvent();

		public float minValue { get { return min; } set { min = value; Set(current); } }
		public float maxValue { get { return max; } set { max = value; Set(current); } }
		public bool wholeNumbers { get { return whole; } set { whole = value; Set(current); } }
		public float value { get { return current; } set { Set(value); } }
		public float normalizedValue
		{
			get { return Mathf.Approximately(min, max) ? 0f : Mathf.Clamp01((current - min) / (max - min)); }
			set { this.value = min + (max - min) * Mathf.Clamp01(value); }
		}
		void Set(float v)
		{
			v = Mathf.Clamp(v, Math.Min(min, max), Math.Max(min, max));
			if (whole) v = Mathf.Round(v);
			if (v == current) return;
			current = v;
			onValueChanged.Invoke(v);
		}
	}

	public class ScrollRect : UIBehaviour
	{
		public RectTransform content;
		public bool horizontal = true;
		public bool vertical = true;
		public Vector2 velocity;
		public float horizontalNormalizedPosition;
		public float verticalNormalizedPosition;
		public void StopMovement() { velocity = Vector2.zero; }
	}

	public abstract class LayoutGroup : UIBehaviour { }

	public class GridLayoutGroup : LayoutGroup
	{
		public Vector2 cellSize = new Vector2(100f, 100f);
		public Vector2 spacing;
	}
}
