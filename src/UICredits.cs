/*
 * Scrolls a credits panel upward each frame while shown, and restarts it at y = -150 once it
 * passes either bound. Hide and OnClose both return to the settings popup. Hide also restores the
 * unlimited-supply HUD icon that Show turns off.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICredits : UIBaseProperty
{
	public RectTransform content;

	public float speed;

	private bool isactive;

	public int yUpper = 900;

	public int yLower = -200;

	public void Show()
	{
		isactive = true;
		content.anchoredPosition = new Vector2(0f, -150f);
		root.SetActive(value: true);
		UIRoot.root.hud.worldHud.unlimitedSupplyIcon.SetActive(false);
	}
	public void Hide()
	{
		Debug.Log("hide this...............");
		root.SetActive(value: false);
		UIRoot.root.navigations.rootObjs.Remove(UIRoot.root.credit.gameObject);
		UIRoot.root.popups.settings.root.SetActive(value: true);
		UIRoot.root.popups.backPanel.SetActive(true);
		if (meGameController.playerDaya.isUnlimitedLifePurchased)
		{
			UIRoot.root.hud.worldHud.simpleSupplyIcon.SetActive(false);
			UIRoot.root.hud.worldHud.upgradedSupplyIcon.SetActive(false);
			UIRoot.root.hud.worldHud.unlimitedSupplyIcon.SetActive(true);
		}
		UIRoot.root.popups.settings.root.GetComponent<Animator>().SetTrigger("In");
	}

	public void OnClose()
	{
		root.SetActive(false);
		UIRoot.root.RemoveNavigation(UIRoot.root.credit.gameObject);
		UIRoot.root.popups.settings.Show();
	}

	private void Update()
	{
		if (!isactive)
		{
			return;
		}
		// Outside yLower..yUpper the content restarts at -150, and between y 12 and 321 it moves
		// at 90% speed. With speed 100 and a 0.02 s frame it rises 2 units per frame, or 1.8
		// inside that band.
		if (content.anchoredPosition.y >= yUpper || content.anchoredPosition.y <= yLower)
		{
			content.anchoredPosition = new Vector2(0f, -150f);
		}
		else if (content.anchoredPosition.y >= 12f && content.anchoredPosition.y <= 321f)
		{
			content.anchoredPosition = new Vector2(0f, content.anchoredPosition.y + 0.9f * speed * Time.deltaTime);
		}
		else
		{
			content.anchoredPosition = new Vector2(0f, content.anchoredPosition.y + speed * Time.deltaTime);
		}
	}
}
