/*
 * Schedules and cancels Android local notifications through Prime31's EtceteraAndroid. Every
 * schedule passes through setLocalNotification, which skips non-positive delays and gives each
 * notification the next request id from RequestCounter. CancelNotifications walks those ids back
 * to the starting value. The public setters read meGameController.playerDaya to derive delays:
 * fixed inactivity reminders, the time until supplies refill, and one hour before the daily task
 * or reward resets.
 */
using UnityEngine;

public class me_LocalNotificationController {
	public bool isDailyRewardNotificationPushed;
	public bool isDailyChallengeNotificationPushed;

	/// <summary>
	/// First request id; each scheduled notification takes the current value, which is then
	/// incremented.
	/// </summary>
	int RequestCounter=10;
	
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	
	void setLocalNotification(string Info,long sec)
	{
		if(sec<=0)
			return;
		Prime31.EtceteraAndroid.scheduleNotification(sec,"Masala Express",Info,"","",RequestCounter);
		RequestCounter++; 
	}
	public void CancelNotifications()
	{
		// Cancels ids from RequestCounter down to 11, then 10 itself, leaving RequestCounter at 10
		// for the next schedule.
		while(RequestCounter>10)
		{
			Prime31.EtceteraAndroid.cancelNotification(RequestCounter);
			RequestCounter--;   
		}
		Prime31.EtceteraAndroid.cancelNotification(RequestCounter);
		
		Prime31.EtceteraAndroid.cancelAllNotifications(); 
	}
	// called to cancel all pending notifications (they are automatically deleted after being shown)...
	public void cancelAllNotifications()
	{
		Prime31.EtceteraAndroid.cancelAllNotifications();
		Debug.Log("Notification :: cancle all notification");
	}
	public void setLocalNotifications()
	{
		// Delays of 3, 5 and 7 days in seconds, where 259200 = 3 × 86400.
		setLocalNotification(Msg.msg_daysinactivity.Value,259200);
		setLocalNotification(Msg.msg_daysinactivity.Value,432000);
		setLocalNotification(Msg.msg_daysinactivity.Value,604800);
		
		
	}
	public void setSuppluFullTimeNotification()
	{
		if(meGameController.playerDaya._supplies<meGameController.playerDaya.supplyMaxAmount)
		{
			int Totalseconds = (int)meGameController.playerDaya.supplytimeLeft.TotalSeconds;
			
			// Rounds the units needed up: 7 missing supplies at 3 per unit gives 2 remainder 1, so
			// 3 units.
			int intRemax = (meGameController.playerDaya.supplyMaxAmount-meGameController.playerDaya._supplies)/meGameController.playerDaya.supplyGenerationUnits;
			int rem = (meGameController.playerDaya.supplyMaxAmount-meGameController.playerDaya._supplies)%meGameController.playerDaya.supplyGenerationUnits; 
			if(rem>0)
				intRemax = intRemax + 1;
			// What is left of the current unit plus the whole units after it: with 2 units of 600 s
			// each and 120 s left, this gives 720 s.
			if(intRemax>1)
				Totalseconds = ((intRemax-1)*meGameController.playerDaya.supplyunitGenerationTime)+Totalseconds;
			if(!meGameController.playerDaya.isUnlimitedLifePurchased)
			{
				Debug.Log("Local Noti 3 supplies :: Notification start");
				setLocalNotification(Msg.msg_EnoughSuppliesNew.Value,Totalseconds);
			}
		}
	}
	public void setDailyChallegneNotification()
	{
		int RemTime = meGameController.playerDaya.totalSecondRemainingDC;
		
		Debug.Log("Notification :: Remaining time Daily Challenge:-----" + RemTime);
		// Fires one hour before the reset; with 3600 s or less remaining, the delay is zero or
		// negative and nothing is scheduled.
		setLocalNotification(Msg.msg_dailyTask_avaliable.Value,RemTime-3600);
	}
	public void setDailyRewardNotification()
	{
		int RemTime = meGameController.playerDaya.totalSecondRemainingDR;
		Debug.Log("Notification :: Remaining time Daily Reward:-----" + RemTime);
		setLocalNotification(Msg.msg_DailyRewardNew.Value, RemTime - 3600);

	}
}
