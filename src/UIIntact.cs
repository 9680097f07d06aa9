/*
 * Every frame, including in the editor, fits one RectTransform to another's width. Width mode
 * copies that width with a fixed height of 1000, and Height mode offsets the x position by it,
 * negated when inNegative is set.
 */
using UnityEngine;
[ExecuteInEditMode]
public class UIIntact : MonoBehaviour
{
    public RectTransform intactWith;
    public Intact intact;
    public bool inNegative;
    private RectTransform thisRect;


    public enum Intact
    {
           Height,
           Width
    }

    public void Start()
    {
        // Cached once here, and Update relies on it being set.
        thisRect = this.GetComponent<RectTransform>();
    }

    public void Update()
    {
        if (intact == Intact.Width)
        {
            thisRect.sizeDelta = new Vector2(intactWith.sizeDelta.x,1000);
        }
        else if (intact == Intact.Height)
        {
            if (!inNegative)
            {
                thisRect.anchoredPosition = new Vector2(intactWith.sizeDelta.x, 0);
            }
            else
            {
                thisRect.anchoredPosition = new Vector2(-intactWith.sizeDelta.x, 0);
            }
        }
    }
}
