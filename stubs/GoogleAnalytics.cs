// Stand-in for the Google Analytics plug-in: an event hit is logged, not sent.
using UnityEngine;

public static class GoogleAnalytics
{
	public static class Client
	{
		public static void SendEventHit(string category, string action, string label, int value) =>
			Debug.Log("[Analytics] " + category + " / " + action + " / " + label + " / " + value);
	}
}
