/*
 * Manages the quit-confirmation popup. Show opens it with the back panel, a sound, the In
 * animation and an effect on the stay button. OnClose plays the Out animation, and after 0.4 s
 * Hide returns to the home screen. OnQuitGame hides other HUD parts, saves game, supply-time,
 * loader and daily-challenge data, flags the quit, and calls Application.Quit 0.6 s later.
 */
using UnityEngine;

public class UIGameQuit : MonoBehaviour
{
    public GameObject root;
    
    public GameObject stayButtonVFX;

    public GameObject backPanel;


    public void Show()
    {
        Debug.Log("show game quit popup.....");
        root.SetActive(true);
        backPanel.SetActive(true);
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource,UIRoot.root.uiAudio.uiPopupIn,false);
        root.GetComponent<Animator>().SetTrigger("In");
        stayButtonVFX.SetActive(true);
    }

    public void Hide()
    {
        root.SetActive(false);
        UIRoot.root.homeScreen.Show();
        backPanel.SetActive(false);
        stayButtonVFX.SetActive(false);
    }

    public void OnClose()
    {
        
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource,UIRoot.root.uiAudio.uiPopupOut,false);
        root.GetComponent<Animator>().SetTrigger("Out");
        Invoke("Hide", 0.4f);
        // The back panel turns off at once, while the popup itself stays until the delayed Hide
        // runs.
        backPanel.SetActive(false);
    }

    public void OnQuitGame()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource,UIRoot.root.uiAudio.uiPopupOut,false);
        UIRoot.root.hud.worldHud.Hide();
        UIRoot.root.dailyChallange.Hide();
        root.GetComponent<Animator>().SetTrigger("Out");
        meGameController.controller.FinishDataSaving();
        meGameController.controller.SaveSupplyTime();
        DataLoaderController.instance.Save();
        meDailyChallengeController.instace.Save();

        // Check at the time of game quit and login 
        meDailyChallengeController.instace.Save();


        dcOperationManager.instance.isGameQuit = true;
        Debug.Log("Notification ::From On Game Quit PopuP called");
        Debug.Log("Notification :: From Game Quit called");
        
        // The 0.6 s delay leaves time for the Out animation before the application exits. Hide is
        // not called on this path, so the home screen is not shown again.
        Invoke("QuitGame", 0.6f);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
