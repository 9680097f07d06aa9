/*
 * Holds the fixed texts used for local notifications. The constructor is private, so messages come
 * only from the static properties. Each read of a property builds a new Msg, so changing Value on
 * one result leaves later reads unchanged.
 */
using UnityEngine;
public class Msg 
{
	public string Value
	{
		get;set;
	}
	Msg(string value)
	{
		this.Value = value;
	}
	public static Msg msg_supplies_full
	{
		get { 
			return new Msg("Your supplies are full and customers are waiting! Play Masala Express now!"); 
		}
	}
	/// <summary>
	/// Used by setLocalNotifications for the three inactivity reminders.
	/// </summary>
	public static Msg msg_daysinactivity
	{
		get { 
			return new Msg("The customers are rushing in and Priya needs your help. Get back in the game now!"); 
		}
	}
	public static Msg msg_claim_avaliable
	{
		get { 
			return new Msg("Rewards are waiting to be claimed, Hurry!"); 
		}
	}
	/// <summary>
	/// Used by setDailyChallegneNotification.
	/// </summary>
	public static Msg msg_dailyTask_avaliable
	{
		get { 
			return new Msg("New tasks are available!"); 
		}
	}
	public static Msg msg_Holi_1
	{
		get { 
			return new Msg("Play the holi event and win rewards. You dont wanna miss out on them! Open Masala Express now!"); 
		}
	}
	public static Msg msg_Holi_2
	{
		get { 
			return new Msg("Complete the Holi Event and win rewards! Come back and play Masala Express now!"); 
		}
	}
	public static Msg msg_DailyChallengeNew
	{
		get { 
			return new Msg("New Daily Challenges are now available! Play Masala Express now to complete them and earn rewards!"); 
		}
	}
	/// <summary>
	/// Used by setDailyRewardNotification.
	/// </summary>
	public static Msg msg_DailyRewardNew
	{
		get { 
			return new Msg("Today's Daily Reward is ready to be claimed! Play Masala Express now to collect it!"); 
		}
	}
	/// <summary>
	/// Used by setSuppluFullTimeNotification, timed for when the missing supplies are generated.
	/// </summary>
	public static Msg msg_EnoughSuppliesNew
	{
		get { 
			return new Msg("You have enough supplies to serve some waiting customers! Play Masala Express now!"); 
		}
	}
	public static Msg msg_Test1minNotification
	{
		get { 
			return new Msg("Hey 1 min is completed, play Masala Express Game :)"); 
		}
	}
	public static Msg msg_Test_6pm_Notification
	{
		get { 
			return new Msg("Hey it's 6:00 PM , play Masala Express Game :)"); 
		}
	}
	public static Msg msg_Test_10sec_Notification
	{
		get { 
			return new Msg("Hey You have waited for 10 sec, play Masala Express Game :)"); 
		}
	}
}
