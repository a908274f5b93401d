// Stand-in for the GameAnalytics plug-in: events are written to the log.
using UnityEngine;

public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName) { Debug.Log("[analytics] design " + eventName); }
		}

		public static class Business
		{
			public static void NewEvent(string eventName, string currency, int amount) { Debug.Log("[analytics] business " + eventName + " " + amount + " " + currency); }
		}
	}
}
