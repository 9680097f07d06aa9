/*
 * Power-up detail popup: SetPowerUpData fills the texts and picks Info or Unlocked mode, and
 * OnGoToPowerUp closes the popup, in Unlocked mode also asking level preparation for a video ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPowerUpInfo : UIBaseProperty {

	public Text txHeader;
	public Text txMessage;
	public Text txPowerUpName;
	public Text ButnMsg;
	public Text txPowerUpType;
	public Text txPowerUpAdvantages;
	public Button btnGoToPowerUp;
	public Image powerUpBackGround;
	public Image powerUpIcon;
	public popUpType currentType;


	public enum popUpType  {Unlocked,Info, };

	public override void Show ()
	{
		base.Show ();
		root.GetComponent<Animator>().SetTrigger("In");
	}

	/// <summary>
	/// Info mode shows an OK button with an empty message; Unlocked mode shows a try prompt with a
	/// GET button.
	/// </summary>
	public void SetPowerUpData(popUpType type,string name,string cardType,string advantages,Sprite icon)
	{
		if(type == popUpType.Info)
		{
			txHeader.text = "POWERUP INFO";
			txMessage.text = string.Empty;
			ButnMsg.text = "OK";
			currentType = type;
		}
		else
		{
			txHeader.text = "TRY POWERUP";
			txMessage.text ="WANT TO TRY WITH THIS POWERUP?";
			ButnMsg.text = "GET";
			currentType = type;
		}
		
		txPowerUpName.text = name;
		txPowerUpType.text = cardType;
		txPowerUpAdvantages.text = advantages;

		powerUpIcon.sprite = icon;
	}

	public void OnGoToPowerUp()
	{
		if (currentType == popUpType.Info)
		{
			OnCloseButton ();
		}
		else
		{
			OnCloseButton ();

			UIRoot.root.preLevelSelect.OnVideoAdRequested();
		}
	}
	
	/// <summary>
	/// Plays the out sound and animation, then hides after 0.4 s.
	/// </summary>
	public void OnCloseButton()
	{
		meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource,meAudioController.Instance.uiPopupOut,false);
		root.GetComponent<Animator>().SetTrigger("Out");
		
		Invoke("Hide",0.4f);
	}
}
