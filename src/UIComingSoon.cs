/*
 * Shows the unlock state of one cuisine, chosen by ID, from the player's total stars passed to
 * SetCuisineUnlocksInfo; Feedback plays a sound and triggers the lock animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIComingSoon : MonoBehaviour
{
	public GameObject lockObj;
	public GameObject banner;
	public GameObject bannerComing;
	public Text txMsg;
	public int ID;

	private int totalStars;

	public void SetCuisineUnlocksInfo(int thisTotalStars)
	{
		totalStars = thisTotalStars;
		SetText();
	}

	public void Feedback()
	{
		PlaySound();
		lockObj.GetComponent<Animator>().SetTrigger("locked");
	}

	void PlaySound()
	{
		UIRoot.root.PlayCommingSoon();
	}

	public void DisableRefObjects()
	{
		bannerComing.SetActive(false);
		banner.SetActive(false);
	}

	void SetText()
	{
		int unlockStars = meLevelController.instance.iCusineUnlockLevels[ID];
		if (!meLevelController.instance.isCuisineAlreadyIntrduced(ID))
		{
			// A negative unlock threshold shows the coming-soon banner; otherwise progress text is
			// shown, so 30 total stars and a threshold of 45 give "30 out of 45". Introduced
			// cuisines hide both banners.
			if (unlockStars < 0)
			{
				bannerComing.SetActive(true);
				banner.SetActive(false);
			}
			else
			{
				bannerComing.SetActive(false);
				banner.SetActive(true);
				txMsg.text = totalStars + " out of " + unlockStars;
			}
		}
		else
		{
			bannerComing.SetActive(false);
			banner.SetActive(false);
		}
	}
}
