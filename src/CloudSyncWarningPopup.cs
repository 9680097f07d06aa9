/*
 * Runs a two-step popup where the player picks between a cloud save and the local save. Start
 * opens it on the cloud-choice panel. The No button on each panel swaps to the other panel and
 * rewrites the header and info text. DisplyRoot shows the popup and, 0.1 s later, freezes the game
 * with Time.timeScale 0, so both final choices set timeScale back to 1 before calling HideRoot.
 * HideRoot plays the Out animation and deactivates the popup and its back panel 0.5 s later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class CloudSyncWarningPopup : MonoBehaviour
{

    public GameObject root;
    public Text PopUpInfoText;
    public Text PopUpHeaderText;
    public GameObject backPanel;
    public GameObject CloudDataButtonPanel;
    public GameObject LocalDataButtonPanel;

    void Start()
    {
        LocalDataButtonPanel.SetActive(false);
        CloudDataButtonPanel.SetActive(true);
        PopUpHeaderText.text = "CLOUD DATA FOUND";
        PopUpInfoText.text = "A cloud save with more progress has been found. Would you like to load it?";
    }

    public void setCloudData(PlayerData data)
    {
        int cloudcuisine =currentCuisineIndex(data);
        setLocalData(meGameController.playerDaya);
    }

    /// <summary>
    /// Returns the index of the last CuisinData entry whose isCuisineIntroduced is set, or 0 when
    /// none is set or the list is empty; for flags [true, true, false, true] it returns 3.
    /// </summary>
    int currentCuisineIndex(PlayerData data)
    {
        int i = 0;
        for (int j = 0; j < data.CuisinData.Count; j++)
        {
            if (data.CuisinData[j].isCuisineIntroduced)
            {
                i = j;
            }
        }
        return i;
    }

    /// <summary>
    /// Integer division by 12, floored at 1: level 30 gives 2, while level 11 gives 0 and so
    /// returns 1, as does any negative level.
    /// </summary>
    public int getcloudDay(int levelNumber)
    {
        int day = levelNumber / 12;
        return (day <= 0 ? 1 : day);
    }

    void setLocalData(PlayerData data)
    {
        int cloudcuisine = currentCuisineIndex(data);
    }


    #region ONPOPUPBUTTONCLICK
    public void onCloudDataButton()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.playButtonTap, false);
        UserAuthenticationManager.Instance.loadCloudDataToLocal();
        Time.timeScale = 1f;
        HideRoot();
    }

    public void onLocalDataButton()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.playButtonTap, false);
        meGpsController.instance.goWithLocalData();
        Time.timeScale = 1f;
        HideRoot();
    }

    

    public void OnNoFromCloudDataPopUpClick()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.playButtonTap, false);
        // Swaps to the confirmation panel for keeping local data; OnNoFromLocalDataPopUpClick
        // reverses this and restores the same texts that Start sets.
        CloudDataButtonPanel.SetActive(false);
        LocalDataButtonPanel.SetActive(true);
        PopUpHeaderText.text = "LOAD LOCAL DATA";
        PopUpInfoText.text = "Are you sure you want to continue with <color=red>LOCAL DATA</color>? Your previous progress will be lost.";

    }
    public void OnNoFromLocalDataPopUpClick()
    {
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.playButtonTap, false);
        LocalDataButtonPanel.SetActive(false);
        CloudDataButtonPanel.SetActive(true);
        PopUpHeaderText.text = "CLOUD DATA FOUND";
        PopUpInfoText.text = "A cloud save with more progress has been found. Would you like to load it?";
    }

    /// <summary>
    /// Maps each of the four listed cuisines to its display name with a leading space; any other
    /// value falls through to the final return.
    /// </summary>
    string getCuisinName(EnumCusine cuisine)
    {
        if (cuisine == EnumCusine.Northen)
        {
            return " Northern Delight";
        }
        else if (cuisine == EnumCusine.Southern)
        {
            return " Southern Delight";
        }
        else if (cuisine == EnumCusine.Coastal)
        {
            return " Coastal Delight";
        }
        else if (cuisine == EnumCusine.IndoChiense)
        {
            return " IndoChinese Delight";
        }

        return "Northen Delight";
    }
    #endregion

    #region UiSCreenHideROot
    /// <summary>
	/// Shows the root.
	/// </summary>
	public void DisplyRoot()
    {
        Debug.Log("Unity : Inside Display Root");
        root.SetActive(true);
        Debug.Log("Loading Game :: StorySkipButton false : Cloud Popup ");
        backPanel.SetActive(true);
        
        root.GetComponent<Animator>().SetTrigger("In");
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupIn, false);
        Invoke("HoldGame", 0.1f);
    }

    void HoldGame()
    {
        Time.timeScale = 0;
    }

    /// <summary>
    /// Hides the root.
    /// </summary>
    public void HideRoot()
    {
        root.GetComponent<Animator>().SetTrigger("Out");

        // DeactivateRoot is an Invoke on scaled time, so it only fires while timeScale is above 0;
        // both data buttons reset timeScale to 1 before coming here.
        Invoke("DeactivateRoot", 0.5f);
        UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
    }

    #endregion

    #region PRIVATEFUCTIONS
    void DeactivateRoot()
    {
        root.SetActive(false);
        backPanel.SetActive(false);
    }
    #endregion
}
/// <summary>
/// Serializable so its three Text references can be set in the Inspector wherever it is used as a
/// field.
/// </summary>
[System.Serializable]
public class CloudContainer
{
    public Text cuisineName;
    public Text cuisinLevel;
    public Text coinAmount;
}
