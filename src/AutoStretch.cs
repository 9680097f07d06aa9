/*
 * Scales this object uniformly so a layout 18.25 world units wide fills the orthographic camera's
 * visible width. It applies the same factor, capped at 1, to the kitchen and customer transforms.
 */
using UnityEngine;

public class AutoStretch : MonoBehaviour
{
    public Transform kitchenOffset;
    public Transform CustomerOffset;
    float width = 18.25f;
    float height = 10.33f;

    void Start()
    {
        Resize();
    }
    void Resize()
    {
        // The visible height is twice orthographicSize, and the width follows from the screen
        // aspect. For example, size 5 on 16:9 gives 17.78 units wide and a scale of about 0.974.
        float _height = Camera.main.orthographicSize * 2f;
        float _width = _height / Screen.height * Screen.width;
        Vector3 _scale = new Vector3(1, 1, 1);

        _scale.x = _width / width;
        _scale.y = _scale.x;
        this.transform.localScale = new Vector3(_scale.x, _scale.x, 1);

        if (_scale.x >= 1f || _scale.y >= 1f) {
            _scale.x = 1f;
            _scale.y = 1f;
        }
        kitchenOffset.localScale = new Vector3(_scale.x, _scale.x, 1);
        CustomerOffset.localScale = new Vector3(_scale.x, _scale.x, 1);
    }
}
