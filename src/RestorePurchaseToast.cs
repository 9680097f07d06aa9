/*
 * Three popups for the meUI layer. UILevelUP shows the level-up reward: SetInfo plays the reward
 * sound and fills its texts, Reward picks which reward slots are visible, and Show starts the "In"
 * animation, opens the shared back panel and sends coins flying to the HUD. UIPrompt only sets a
 * header and a body. RestorePurchaseToast shows its root and hides itself two seconds later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using meUI;
#pragma warning disable 0219


#pragma warning  disable 0219 ,0414,0168
[System.Serializable]
public class UILevelUP : UIProperty
{
	public GameObject[] rewardObjects;
	public Text coinRewardText;
	public Text diamondRewardText;
	public Text cusineText;
	public Text headerText;


	#region BaseProperty
	public override void Show()
	{
		base.Show();
        root.GetComponent<Animator>().SetTrigger("In");
        UIRoot.root.popups.backPanel.SetActive(true);
        // The coin flight starts at the first reward slot's position.
        UIRoot.root.PlayCoinToHUD(rewardObjects[0].transform.position);
    }
	
	public void OnClose(){
		root.GetComponent<Animator>().SetTrigger("Out");
		UIRoot.root.popups.backPanel.SetActive(false);
	}


    #endregion


    #region MarketTableInformation

    /// <summary>
    /// Sets the level up information.
    /// </summary>
    /// <returns>This popup.</returns>
    /// <param name="coin">Coin reward.</param>
    /// <param name="diamond">Diamond reward.</param>
    /// <param name="cusine">Cuisine text.</param>
    public UILevelUP SetInfo(int coin, int diamond, string cusine)
    {
    	meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource, meAudioController.Instance.uiRewardShow, false);
    	headerText.text ="YOU HAVE REACHED XP LEVEL "+1;
    	coinRewardText.text = string.Empty + coin;
    	diamondRewardText.text = string.Empty + diamond;
    	cusineText.text = cusine;
    	// Returning this lets callers chain Reward and Show.
    	return this;
	}
    
	/// <summary>
	/// Reward the specified total.
	/// </summary>
	/// <param name="total">Total.</param>
	public UILevelUP Reward(int total)
	{
		// Three slots are always walked, so rewardObjects needs three entries. The first total
		// slots are shown: total 2 shows slots 0 and 1 and hides slot 2, and 0 hides all three.
		for (int i = 0; i < 3; i++) {
			if(i < total)
				rewardObjects[i].SetActive(true);
			else
				rewardObjects[i].SetActive(false);
		}
		return this;
	}
	#endregion
}
[System.Serializable]
public class UIPrompt : UIProperty
{
	public Text headerText;
	public Text bodyText;
	public void SetInfo(string header , string bodyMessage)
	{
		headerText.text = header;
		bodyText.text = bodyMessage;
	}
}
public class RestorePurchaseToast : MonoBehaviour
{

    public GameObject root;

    public void Show()
    {
        root.SetActive(true);
        root.GetComponent<Animator>().SetTrigger("In");
        Debug.Log("Loading Game ::  Restore Purchase Popup ");
        // Hide is called by name, and Invoke counts scaled time.
        Invoke("Hide", 2f);
    }

    public void Hide()
    {
        root.SetActive(false);
    }
}
