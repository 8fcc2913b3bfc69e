// Stand-in for the VidCoin video-ad SDK: the start is logged; no ad is shown.
using UnityEngine;

public static class VidCoin
{
	public static void StartWithGameId(string gameId) => Debug.Log("[VidCoin] started with game id " + gameId);
}
