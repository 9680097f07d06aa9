/*
 * Runs the level start and end banners. SetStartInfo fills in the customer count, one-star coin
 * target, level number and level time as mm:ss. It shows the start panel with the back panel,
 * hides the pause button and chains timed Invokes: sound at 0.15 s, the In trigger and start
 * animation at 0.5 s, and HideStart at 3 s. HideStart's own Hide brings the pause button back 0.5
 * s after that. SetEndInfo shows the end panel with win or lose text, animation and sound, and
 * hides it after 3 s. isActive stays true while either banner is up.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameInfo : MonoBehaviour
{
    public GameObject startObject;
    public GameObject endObject;
    public Spine.Unity.SkeletonAnimation startAnimation;
    public Spine.Unity.SkeletonGraphic endGraphics;
    public Text startText;
    public Text endText;
    public Text customerInfoText;
    public Text coinsInfoText;
    public Text timeInfoText;
    public Text levelTxt;
    public string startAnimationName;
    public string idleAnimationName;
    public string levelWinANimationName;
    public string levelLoseANimationName ;
    public bool isActive = false;

    public void HideStart()
    {
        startObject.GetComponent<Animator>().SetTrigger("Out");
        // Deactivation waits 0.5 s after the Out trigger, and the pause button returns only then.
        Invoke("Hide", 0.5f);
        meGameController.controller.DoBlur(false);
        UIRoot.root.popups.backPanel.SetActive(false);
        isActive = false;
    }
    void Hide()
    {
        UIRoot.root.hud.ingameHud.pauseButton.SetActive(true);
        startObject.SetActive(false);
    }

    public void HideEnd()
    {
        endObject.GetComponent<Animator>().SetTrigger("In");
        endObject.SetActive(false);
        UIRoot.root.popups.backPanel.SetActive(false);
        isActive = false;
    }

    public void SetStartInfo()
    {
        UIRoot.root.canvasBG.SetActive(false);
        UIRoot.root.hud.ingameHud.pauseButton.SetActive(false);
        isActive = true;

        UIRoot.root.popups.backPanel.SetActive(true);
        customerInfoText.text = string.Empty + meCustomerGenerator.CGenerator.TotalNumberOfCustomerToSpawn;
        coinsInfoText.text = string.Empty + LevelConfigure.getInstance.OneStarCoinsValue;
        levelTxt.text = "Level "+ meGameController.CuisineInfo.currentLevel;
        // Example: a timeForLevel of 125 gives min 2 and sec 5, shown as 02:05 by the D2 format.
        int min = LevelConfigure.getInstance.currentLevel.timeForLevel / 60;

        int sec = LevelConfigure.getInstance.currentLevel.timeForLevel % 60;
        timeInfoText.text = min.ToString("D2")+":"+ sec.ToString("D2");
        startObject.SetActive(true);

        Invoke("StartSfx", 0.15f);
        Invoke("DelayAndPlay", 0.5f);

        Invoke("PlayStartAnimation", 0.5f);
        Invoke("HideStart",3.0f);

    }

    void DelayAndPlay()
    {
        startObject.GetComponent<Animator>().SetTrigger("In");
    }
    public void StartSfx()
    {
        meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource,meAudioController.Instance.uiGameinWelcome,false);
    }
    public void SetEndInfo(bool isLevelWin)
    {
        isActive = true;
        UIRoot.root.popups.backPanel.SetActive(true);
        endObject.SetActive(true);
        endObject.GetComponent<Animator>().SetTrigger("In");
        if (isLevelWin)
        {
            endText.text = "Congratulations!";
        }
        else
        {
            endText.text = "Try Again !";
        }
        PlayEndAnimation(isLevelWin);
        // Three seconds later, HideEnd clears the end panel, the back panel and isActive.
        Invoke("HideEnd",3.0f);

        PlayGameEndSFX(isLevelWin);

    }
    public void PlayGameEndSFX(bool isWin)
    {
        if (isWin)
        {
          meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource,meAudioController.Instance.uiGameEnd,false);
        }
        else
        {   
        meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource,meAudioController.Instance.uiGameLose,false);
        }

    }
    void PlayStartAnimation()
    {
        startAnimation.state.SetAnimation(0, startAnimationName, false);
    }
    void PlayEndAnimation(bool isWin)
    {
        if(isWin)
            endGraphics.AnimationState.SetAnimation(0, levelWinANimationName, false);
        else
            endGraphics.AnimationState.SetAnimation(0, levelLoseANimationName, false);
    }

    /// <summary>
    /// For a track entry of the start animation, this loops the idle animation on track 0. Entries
    /// for any other animation change nothing.
    /// </summary>
    void CompleteAnimation(Spine.TrackEntry trackEntry)
    {
        if(trackEntry.Animation.Name == startAnimationName)
        {
            startAnimation.state.SetAnimation(0, idleAnimationName, true);
        }
    }
}
