/*
 * Shows or hides a UI element by toggling the active state of its assigned root GameObject.
 */
using UnityEngine;


namespace meUI{
public abstract class UIProperty : IProperty
{
    public GameObject root;

    public virtual void Show()
    {
        root.SetActive(true);
    }

    public virtual void Hide()
    {
        root.SetActive(false);
    }
}
}
