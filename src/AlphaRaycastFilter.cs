/*
 * Makes a UI Image accept raycasts only where its sprite texture has non-zero alpha, so touches on
 * transparent pixels fall through to whatever lies behind.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphaRaycastFilter : MonoBehaviour, ICanvasRaycastFilter {
	RectTransform rectTransform;
	Image image;
	// Use this for initialization
	void Start () {
		Init ();
	}

	void OnEnable()
	{
		Init ();
	}
	void Init()
	{
		rectTransform = transform as RectTransform;
		image = GetComponent<Image> ();
	}

	public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
	{
		Vector2 localPos;
		RectTransformUtility.ScreenPointToLocalPointInRectangle (rectTransform, screenPoint, eventCamera, out localPos);

		// Normalises the hit to 0..1 from the rect's min corner: in a 200x100 rect, a point 50
		// right and 25 up from that corner gives (0.25, 0.25), which is then scaled to texture
		// pixels.
		Vector2 texCoord = localPos - rectTransform.rect.min;
		texCoord.x /= rectTransform.rect.width;
		texCoord.y /= rectTransform.rect.height;

		Texture2D texture = image.sprite.texture;

		Color textureAlpha = texture.GetPixel ((int)(texCoord.x * texture.width), (int)(texCoord.y * texture.height));

		if (textureAlpha.a > 0) {
			return true;
		} else {
			return false;
		}
	}
}
