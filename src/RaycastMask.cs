/*
 * Filters UI raycasts on an Image so that only points over non-transparent sprite pixels count as
 * hits. Each query converts the screen point into the rect's local space, maps it to a texel of
 * the sprite's texture according to the Image type, and tests that texel's alpha. The texture must
 * be readable. Otherwise GetPixel throws, the error is logged and the component destroys itself,
 * after which raycasts are no longer filtered.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lets raycasts hit the image only where its sprite is not transparent.
/// </summary>
[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(Image))]
public class RaycastMask : MonoBehaviour, ICanvasRaycastFilter
{
    private Image _image;
    private Sprite _sprite;

    void Start()
    {
        _image = GetComponent<Image>();
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        _sprite = _image.sprite;

        RectTransform rectTransform = (RectTransform)transform;
        Vector2 pivotPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform, sp, eventCamera, out pivotPoint);

        // The local point is relative to the pivot; adding pivot times size moves the origin to
        // the bottom-left corner. With width 200 and pivot x 0.5, local x -100 becomes 0.
        Vector2 localPoint = new Vector2(pivotPoint.x + rectTransform.pivot.x * rectTransform.rect.width,
                                         pivotPoint.y + rectTransform.pivot.y * rectTransform.rect.height);

        Rect textureRect = _sprite.textureRect;
        Rect imageRect = rectTransform.rect;

        int pixelX = 0;
        int pixelY = 0;

        switch (_image.type)
        {
            // Sliced: inside the left or bottom border, image units map one to one onto texels;
            // inside the right or top border they are measured back from the far edge; the centre
            // is scaled. Example: borders 10 and 10, image width 200, texture width 50 at x 0,
            // point x 100 gives 10 + 90 / 180 * 30 = 25.
            case Image.Type.Sliced:
                Vector4 border = _sprite.border;

                if (localPoint.x < border.x)
                    pixelX = Mathf.FloorToInt(textureRect.x + localPoint.x);
                else if (localPoint.x > imageRect.width - border.z)
                    pixelX = Mathf.FloorToInt(textureRect.x + textureRect.width - (imageRect.width - localPoint.x));
                else
                    pixelX = Mathf.FloorToInt(textureRect.x + border.x + (localPoint.x - border.x) / (imageRect.width - border.x - border.z) * (textureRect.width - border.x - border.z));

                if (localPoint.y < border.y)
                    pixelY = Mathf.FloorToInt(textureRect.y + localPoint.y);
                else if (localPoint.y > imageRect.height - border.w)
                    pixelY = Mathf.FloorToInt(textureRect.y + textureRect.height - (imageRect.height - localPoint.y));
                else
                    pixelY = Mathf.FloorToInt(textureRect.y + border.y + (localPoint.y - border.y) / (imageRect.height - border.y - border.w) * (textureRect.height - border.y - border.w));
                break;

            case Image.Type.Simple:
            default:
                // Simple, and any other type such as Tiled or Filled, scales proportionally: a
                // sprite 64 texels wide on an image 128 wide maps x 32 to texel 16.
                pixelX = Mathf.FloorToInt(textureRect.x + textureRect.width * localPoint.x / imageRect.width);
                pixelY = Mathf.FloorToInt(textureRect.y + textureRect.height * localPoint.y / imageRect.height);
                break;
        }

        try
        {
            Color pixel = _sprite.texture.GetPixel(pixelX, pixelY);
            // Any alpha above zero counts as a hit.
            return pixel.a > 0;
        }
        catch (UnityException)
        {
            Debug.LogError("Mask texture not readable, set your sprite to Texture Type 'Advanced' and check 'Read/Write Enabled'");
            Destroy(this);
            return false;
        }
    }
}
