// Stand-in for the EvmeTia local-notification plug-in: a scheduled notification is kept (a new one with the
// same id replaces it, as on Android) and printed; cancelling removes it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EvmeTia
{
	public static class LocalNotification
	{
		class Notification
		{
			public long delaySeconds;
			public string title;
			public string message;
		}

		static Dictionary<int, Notification> scheduled = new Dictionary<int, Notification>();

		static LocalNotification()
		{
			Engine.Resetting += Drop;
		}

		static void Drop()
		{
			scheduled.Clear();
		}

		public static void SendNotification(int id, long delaySeconds, string title, string message, bool sound, bool vibrate, bool lights)
		{
			scheduled[id] = new Notification { delaySeconds = delaySeconds, title = title, message = message };
			List<string> alerts = new List<string>();
			if (sound) alerts.Add("sound");
			if (vibrate) alerts.Add("vibrate");
			if (lights) alerts.Add("lights");
			Console.WriteLine("[notify] #" + id + " in " + delaySeconds + " s: " + title + ": " + message + (alerts.Count > 0 ? " (" + string.Join(", ", alerts) + ")" : ""));
		}

		public static void CancelNotification(int id)
		{
			Console.WriteLine("[notify] #" + id + (scheduled.Remove(id) ? " cancelled" : " cancelled: none scheduled"));
		}
	}
}
