// Stand-in for the phone's local notifications: a notification is kept by its id and logged
// with its delay instead of being shown later.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Utilities
{
	static readonly Dictionary<int, string> scheduled = new Dictionary<int, string>();

	public static void SendNotification(int id, long delay, string title, string message)
	{
		scheduled[id] = title + ": " + message;
		Debug.Log("[notification " + id + "] in " + TimeSpan.FromSeconds(delay) + " - " + scheduled[id]);
	}

	public static void CancelNotification(int id)
	{
		scheduled.Remove(id);
		Debug.Log("[notification " + id + "] cancelled");
	}
}
