// Stands in for the OneSignal Unity SDK 2.x (class OneSignal and its notification types, global namespace).
// A device stand-in: no network. IdsAvailable answers at once with a local player id and push token;
// PostNotification records the notification in OneSignal.PostedNotifications and reports success.
using System;
using System.Collections.Generic;
using UnityEngine;

public class OneSignal
{
	public enum OSInFocusDisplayOption
	{
		None,
		InAppAlert,
		Notification
	}

	public delegate void NotificationOpened(OSNotificationOpenedResult result);
	public delegate void IdsAvailableCallback(string playerID, string pushToken);
	public delegate void OnPostNotificationSuccess(Dictionary<string, object> response);
	public delegate void OnPostNotificationFailure(Dictionary<string, object> response);

	public class UnityBuilder
	{
		internal string appID;
		internal NotificationOpened notificationOpenedDelegate;
		internal OSInFocusDisplayOption inFocusDisplayOption = OSInFocusDisplayOption.InAppAlert;

		public UnityBuilder HandleNotificationOpened(NotificationOpened inNotificationOpenedDelegate)
		{
			notificationOpenedDelegate = inNotificationOpenedDelegate;
			return this;
		}

		public UnityBuilder InFocusDisplaying(OSInFocusDisplayOption display)
		{
			inFocusDisplayOption = display;
			return this;
		}

		public void EndInit()
		{
			builder = this;
			Debug.Log("OneSignal: initialised for app " + appID);
		}
	}

	static UnityBuilder builder;
	static readonly string playerId = Guid.NewGuid().ToString();
	const string pushToken = "local-push-token";

	/// Every notification posted so far, as the game built it.
	public static readonly List<Dictionary<string, object>> PostedNotifications = new List<Dictionary<string, object>>();

	public static UnityBuilder StartInit(string appID)
	{
		return new UnityBuilder { appID = appID };
	}

	public static void IdsAvailable(IdsAvailableCallback inIdsAvailableDelegate)
	{
		inIdsAvailableDelegate(playerId, pushToken);
	}

	public static void PostNotification(Dictionary<string, object> data, OnPostNotificationSuccess inOnPostNotificationSuccess, OnPostNotificationFailure inOnPostNotificationFailure)
	{
		PostedNotifications.Add(data);
		Debug.Log("OneSignal: notification posted " + OneSignalPush.MiniJSON.Json.Serialize(data));
		if (inOnPostNotificationSuccess != null)
			inOnPostNotificationSuccess(new Dictionary<string, object> { { "id", Guid.NewGuid().ToString() }, { "recipients", 1 } });
	}
}

public class OSNotificationOpenedResult
{
	public OSNotificationAction action;
	public OSNotification notification;
}

public class OSNotificationAction
{
	public string actionID;
}

public class OSNotification
{
	public OSNotificationPayload payload;
}

public class OSNotificationPayload
{
	public string body;
	public Dictionary<string, object> additionalData;
}
