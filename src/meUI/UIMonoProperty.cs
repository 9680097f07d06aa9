using UnityEngine;

namespace meUI
{
    /// <summary>
    /// Base of the popups that live on a component. Like UIProperty, Show and Hide only toggle
    /// root; subclasses add their own back panel, animation and sounds. Set root before either is
    /// called.
    /// </summary>
    public abstract class UIMonoProperty : MonoBehaviour, IProperty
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
