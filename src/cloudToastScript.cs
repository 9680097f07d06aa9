/*
 * Shows a short toast: Show activates it with the In animation and the popup sound, and Hide runs
 * 2 s later in scaled time, deactivating it with the popup-out sound.
 */
using UnityEngine;

public class cloudToastScript : MonoBehaviour
{

    public GameObject root;

    public void Show()
    {
        root.SetActive(true);
        root.GetComponent<Animator>().SetTrigger("In");
        Debug.Log("Loading Game :: StorySkipButton false : Cloud Popup ");
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupIn, false);
        Invoke("Hide", 2f);
    }

    public void Hide()
    {
        root.SetActive(false);
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
    }
}
