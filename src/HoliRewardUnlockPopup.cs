/*
 * Plays a gift-opening sequence when the highest successfully played level is 3, 5 or 7, then
 * shows and credits the matching reward. OnShow opens the popup and calls OpenGiftAnim, whose
 * timed Invoke calls fire the unlock effect and then ShowReward. ShowReward stores the amounts and
 * later reveals the claim button. ClaimButton credits them, saves the level as HoliRewardStatus,
 * flies icons to the HUD and closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using meUI;
using UnityEngine.UI;
using Spine.Unity;

public class HoliRewardUnlockPopup : UIMonoProperty {
	public GameObject claimButton;

	public SkeletonGraphic giftGraphics;
	[SpineAnimation]
	public string gift1Anim;
	[SpineAnimation]
	public string gift2Anim;
	[SpineAnimation]
	public string gift3Anim;

	public GameObject reward1;
	public GameObject reward2;

	public Text reward1CoinTxt;
	public Text reward2CoinTxt;
	public Text reward2SupplyTxt;

	/// <summary>
	/// Set by ShowReward and read by ClaimButton; the claim button is only revealed from
	/// ShowReward, after these are set.
	/// </summary>
	private int addCoinReward;
	private int addSupplyReward;

	public GameObject rewardUnlockVfx;
	public GameObject reward1Vfx;
	public GameObject reward2Vfx;
	public GameObject reward2Vfx2;

	/// <summary>
	/// pos1 is the coin start point for day 3 and day 5 claims; pos2 and pos3 are the coin and
	/// supply start points for day 7.
	/// </summary>
	public Transform pos1;
	public Transform pos2;
	public Transform pos3;

	public int day3CoinReward = 20000;
	public int day5CoinReward = 50000;
	public int day7CoinReward = 100000;

	public int day7SupplyReward = 200;

	/// <summary>
	/// Creates HoliRewardStatus as 0 if absent and hides the reward panels and claim button. For
	/// levels 3, 5 and 7 the unlock effect starts at 0.7 s and ShowReward at 1.2 s; any other level
	/// leaves the gift graphic shown with no reward and no claim button.
	/// </summary>
	private void OpenGiftAnim()
	{
		if(!PlayerPrefs.HasKey("HoliRewardStatus"))
		{
			PlayerPrefs.SetInt("HoliRewardStatus", 0);
		}

		reward1.SetActive(false);
		reward2.SetActive(false);
		claimButton.SetActive(false);
		Debug.Log("current holi level ===> " + meGameController.controller.iMaxLevelSuccessPlayed());
		giftGraphics.gameObject.SetActive(true);
		switch(meGameController.controller.iMaxLevelSuccessPlayed())
		{
			case 3:
				giftGraphics.AnimationState.SetAnimation(0, gift1Anim, false);
				UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.giftboxOpen, false);
				Invoke("RewardUnlockEffect", 0.7f);
				Invoke("ShowReward", 1.2f);
				break;
			case 5:
				giftGraphics.AnimationState.SetAnimation(0, gift2Anim, false);
				UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.giftboxOpen, false);
				Invoke("RewardUnlockEffect", 0.7f);
				Invoke("ShowReward", 1.2f);
				break;
			case 7:
				giftGraphics.AnimationState.SetAnimation(0, gift3Anim, false);
				UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.giftboxOpen, false);
				Invoke("RewardUnlockEffect", 0.7f);
				Invoke("ShowReward", 1.2f);
				break;
		}
	}

	private void RewardUnlockEffect()
	{
		rewardUnlockVfx.SetActive(true);
	}

	/// <summary>
	/// Rechecks the level: 3 and 5 give coins only, 7 gives coins plus supply (defaults 100000 and
	/// 200). The claim button appears one second later, about 2.2 s after OpenGiftAnim.
	/// </summary>
	private void ShowReward()
	{
		giftGraphics.gameObject.SetActive(false);
		if(meGameController.controller.iMaxLevelSuccessPlayed() == 3)
		{
			reward1.SetActive(true);
			reward1Vfx.SetActive(true);
			reward1CoinTxt.text = "" + day3CoinReward;
			addCoinReward = day3CoinReward;
			addSupplyReward = 0;
			Invoke("showClaimButton", 1);
		}
		else if(meGameController.controller.iMaxLevelSuccessPlayed() == 5)
		{
			reward1.SetActive(true);
			reward1Vfx.SetActive(true);
			reward1CoinTxt.text = "" + day5CoinReward;
			addCoinReward = day5CoinReward;
			addSupplyReward = 0;
			Invoke("showClaimButton", 1);
		}
		else if(meGameController.controller.iMaxLevelSuccessPlayed() == 7)
		{
			reward2.SetActive(true);
			reward2Vfx.SetActive(true);
			reward2Vfx2.SetActive(true);
			reward2CoinTxt.text = "" + day7CoinReward;
			reward2SupplyTxt.text = "" + day7SupplyReward;
			addCoinReward = day7CoinReward;
			addSupplyReward = day7SupplyReward;
			Invoke("showClaimButton", 1);
		}
	}

	public void ClaimButton()
	{
		// Hiding the button before crediting keeps a second press from paying out twice.
		claimButton.SetActive(false);
		rewardUnlockVfx.SetActive(false);

		meGameController.UpdateCurrencyAndUI(addCoinReward, 0, addSupplyReward, 0);
		// The saved value is compared with 7 below to choose the supply flight and the
		// level-select block swap.
		PlayerPrefs.SetInt("HoliRewardStatus", meGameController.controller.iMaxLevelSuccessPlayed());

		if(PlayerPrefs.GetInt("HoliRewardStatus") == 7)
		{
			StartCoroutine(CoinToHUD(pos2));
			StartCoroutine(SupplyToHUD(pos3));

			UIRoot.root.holiLevelSelect.block1.SetActive(false);
			UIRoot.root.holiLevelSelect.block2.SetActive(true);
		}
		else
		{
			StartCoroutine(CoinToHUD(pos1));
		}
		UIRoot.root.holiLevelSelect.CheckCollectedGifts();
		OnHide();
	}

	private void showClaimButton()
	{
		claimButton.SetActive(true);
	}

	public override void Show()
	{
		UIRoot.root.popups.backPanel.SetActive(true);
		base.Show();
		root.GetComponent<Animator>().SetTrigger("In");
	}

	public void OnShow()
	{
		Debug.Log("on show............");
		Show();
		OpenGiftAnim();
	}

	public override void Hide()
	{
		UIRoot.root.popups.backPanel.SetActive(false);
		base.Hide();
	}

	public void OnHide()
	{
		UIRoot.root.PlayLocationAudio(UIRoot.root.UiAudioSource, UIRoot.root.uiAudio.uiPopupOut, false);
		root.GetComponent<Animator>().SetTrigger("Out");
		Invoke("Hide", 0.4f);
	}

	IEnumerator CoinToHUD(Transform pos)
	{
		// Spawns five coin effects 0.15 s apart, at 0, 0.15, 0.3, 0.45 and 0.6 s, each flying from
		// the start point to the HUD coin reference.
		int couinter = 5;
		Vector3 cPos = pos.position;
		while(couinter > 0)
		{
			GameObject cObj = meVFXController.PlayEffects("Coin_ToHUD", cPos);
			cObj.GetComponent<UIFlyToPos>().FlyToPos(cPos, UIRoot.root.hud.worldHud.coinRef, 1);
			couinter--;
			yield return new WaitForSeconds(0.15f);
		}
	}

	IEnumerator SupplyToHUD(Transform pos)
	{
		int couinter = 5;
		Vector3 sPos = pos.position;
		while(couinter > 0)
		{
			GameObject cObj = meVFXController.PlayEffects("supply", sPos);
			cObj.GetComponent<UIFlyToPos>().FlyToPos(sPos, UIRoot.root.hud.worldHud.supplyImage, 3);
			couinter--;
			yield return new WaitForSeconds(0.15f);
		}
	}
}
