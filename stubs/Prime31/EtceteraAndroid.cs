// Stands in for Prime31's Etcetera plugin for Android (Prime31.EtceteraAndroid): local notifications and
// toasts. A device stand-in: scheduled notifications are kept in ScheduledNotifications until cancelled,
// toasts are recorded in Toasts; both are written to the log.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class EtceteraAndroid
	{
		public class ScheduledNotification
		{
			public long secondsFromNow;
			public string title;
			public string subtitle;
			public string tickerText;
			public string extraData;
			public int requestCode;
		}

		/// Notifications scheduled and not cancelled, oldest first.
		public static readonly List<ScheduledNotification> ScheduledNotifications = new List<ScheduledNotification>();
		/// Every toast shown so far.
		public static readonly List<string> Toasts = new List<string>();

		public static void scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode)
		{
			ScheduledNotifications.Add(new ScheduledNotification
			{
				secondsFromNow = secondsFromNow,
				title = title,
				subtitle = subtitle,
				tickerText = tickerText,
				extraData = extraData,
				requestCode = requestCode
			});
			Debug.Log("EtceteraAndroid: notification " + requestCode + " in " + secondsFromNow + " s: " + title + " - " + subtitle);
		}

		public static void cancelNotification(int requestCode)
		{
			ScheduledNotifications.RemoveAll(n => n.requestCode == requestCode);
			Debug.Log("EtceteraAndroid: notification " + requestCode + " cancelled");
		}

		public static void cancelAllNotifications()
		{
			ScheduledNotifications.Clear();
			Debug.Log("EtceteraAndroid: all notifications cancelled");
		}

		public static void showToast(string text, bool useShortDuration)
		{
			Toasts.Add(text);
			Debug.Log("EtceteraAndroid: toast " + text);
		}
	}
}
