// Stand-in for an Android local-notification plug-in: nothing is scheduled; each call writes one line with
// the notification's title, text and delay.
using System;
using UnityEngine;

public class LocalNotification
{
	public enum NotificationExecuteMode { ExactAndAllowWhileIdle }

	public static void SendNotification(int id, long delaySeconds, string title, string message, Color32 color, bool sound, bool vibrate, bool lights, string icon, NotificationExecuteMode mode)
	{
		Console.WriteLine("notification in " + delaySeconds + " s: " + title + ": " + message);
	}
}
