/*
 * Resizes this RectTransform to fit its GridLayoutGroup children along one axis, keeping the
 * grid's cell size on the other. The components are cached in OnEnable, so CalculateChild only
 * works once the object has been enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScaleDelta : MonoBehaviour
{
    public enum ScaleArea
    {
        WIDTH,
        HEIGHT
    }

    public UIScaleDelta.ScaleArea scaleArea;

    private GridLayoutGroup gridGroup;

    private RectTransform thisRectTransform;

    private float scaleHeight;

    private float scaleWidth;

    private void OnEnable()
    {
        this.gridGroup = base.GetComponent<GridLayoutGroup>();
        this.thisRectTransform = base.GetComponent<RectTransform>();
    }

    public void CalculateChild()
    {
        this.Calculate();
    }

    private void Calculate()
    {
        if (this.scaleArea == UIScaleDelta.ScaleArea.WIDTH)
        {
            this.thisRectTransform.sizeDelta = new Vector2(this.GetChildWidth(), this.gridGroup.cellSize.y);
            // WIDTH mode also pins the anchored position to (-25, 10).
            this.thisRectTransform.anchoredPosition = new Vector2(-25f, 10f);
        }
        if (this.scaleArea == UIScaleDelta.ScaleArea.HEIGHT)
        {
            this.thisRectTransform.sizeDelta = new Vector2(this.gridGroup.cellSize.x, this.GetChildHeight());
        }
    }

    private float GetChildWidth()
    {
        this.scaleWidth = 0f;
        int childCount = base.transform.childCount;
        int activeChildren = 0;
        for (int i = 0; i < childCount; i++)
        {
            if (base.transform.GetChild(i).gameObject.activeSelf)
            {
                activeChildren++;
            }
        }
        // Each active child takes its cell width plus 20. For example, a cell width of 100 with 3
        // active children gives 360.
        this.scaleWidth = (this.gridGroup.cellSize.x + 20f) * activeChildren;
        return this.scaleWidth;
    }

    private float GetChildHeight()
    {
        this.scaleHeight = 0f;
        int childCount = base.transform.childCount;
        // Counts every child, active or not, with no spacing. For example, a cell height of 80
        // with 4 children gives 320.
        this.scaleHeight = this.gridGroup.cellSize.y * childCount;
        return this.scaleHeight;
    }
}
