using UnityEngine;



/// <summary>
/// UIBase class defination that represents any gameObject present in the UI
/// </summary>
public class UIBaseProperty : MonoBehaviour
{


    #region publicVariables
    //public class defination that represents the base class whcih defines the rootobject 
    public GameObject root;

    /// <summary>
    /// The animator root.
    /// </summary>
    public GameObject animatorRoot;

    //public class defination that represents hide delay in seconds
    public float hideDelay = 0.5f;
	#endregion


	#region IUIBASE_IMPLEMENTATIONS
	/// <summary>
	/// Sets the root gameobject to true and plays in animation
	/// </summary>
	public virtual void Show()
	{
        root.SetActive(true);
        Animator animator = root.GetComponent<Animator>();
        if (animator != null)
        {
            animator.SetTrigger("In");
        }
        // Registers with the navigation stack; Hide removes it and reopens the previous popup.
        UIRoot.root.AddNavigations(gameObject);
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupIn, false);
    }
	
	/// <summary>
	/// Hides this instance.
	/// </summary>
	public virtual void Hide()
	{
		root.SetActive(false);
		UIRoot.root.navigations.RemoveThisAndOpenLastPopUp();
    }



    public virtual void HideRoot()
    {
        // Unlike Hide, this does not touch the navigation stack.
        UIRoot.root.popups.backPanel.SetActive(false);
        root.SetActive(false);

    }

    /// <summary>
	/// Shows the root.
	/// </summary>
	public virtual void ShowRoot()
    {
        root.SetActive(true);
        // The animator is read from animatorRoot, which must be set; Show uses root instead.
        animatorRoot.GetComponent<Animator>().SetTrigger("In");
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupIn, false);
    }
    #endregion


    private void DeactivateRoot()
    {
        root.SetActive(false);
       
    }
}
