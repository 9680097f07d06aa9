/*
 * Popup that closes through OnHide, which plays the out sound and animation and, 0.4 s later,
 * calls Hide to reset tempId; ReturnStringfromTimeSpan formats a duration in two units.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIPowerUpReduceTime : UIBaseProperty {

	public Text powerUpName;
	public Image powerUPimage;
	public Text timeinSeconds;
	public Text ReducebyMins;
	public Text deliverNowBy;
	public GameObject paidBlock;
	public GameObject freeBlock;
	int tempId;
	TimeSpan tempt1;
	int DiamondsRequired;

	public void OnClose()
	{
		OnHide ();
	}
	
	public void ShowReduceTimePopUp(int id)
	{
	}

	/// <summary>
	/// Clears tempId before the base hide.
	/// </summary>
	public override void Hide ()
	{
		tempId = 0;
		base.Hide ();
	}

	public void OnHide()
	{
		meAudioController.Instance.PlayLocationAudio(UIRoot.root.UiAudioSource,meAudioController.Instance.uiPopupOut,false);
		root.GetComponent<Animator>().SetTrigger("Out");

		Invoke("Hide", 0.4f);
	}

	public void Update()
	{
	}

	/// <summary>
	/// True at or below zero, including for the default TimeSpan.
	/// </summary>
	bool isTimerZero()
	{

		return tempt1 <= TimeSpan.Zero ;

	}

	public void VideoAdCallBack(meVideoAdcontroller.videoAdStatus status)
	{
	}

	public string GetPowerUpbyID(int i)
	{	
		return "NONE";
	}

	void OnVideoAdsFinish()
	{
		if (isTimerZero()) {
			OnClose();
						
		}
	}

	void DisplayWarningMessage()
	{
	}
	
	/// <summary>
	/// Uses the largest nonzero unit and the next one, two digits each: 1 day 3 hours gives
	/// "01d03h", 2 hours 5 minutes gives "02h05m" and 45 seconds gives "00m45s".
	/// </summary>
	public string ReturnStringfromTimeSpan(TimeSpan t)
	{
		if(t.Days > 0)
		{
			return string.Format("{0}d{1}h", t.Days.ToString("00"), t.Hours.ToString("00"));
		}
		else if(t.Hours > 0)
		{
			return string.Format("{0}h{1}m", t.Hours.ToString("00"), t.Minutes.ToString("00"));
		}
		
		return string.Format("{0}m{1}s", t.Minutes.ToString("00"), t.Seconds.ToString("00"));
	}

	public int GetDiamondCostforDeliverNow(int secondsleft)
	{
		return 0;
	}

}
