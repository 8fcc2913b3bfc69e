/*
 * Starts VidCoin with the configured game id when GameConstants enables it, and logs an error
 * instead if that id is null or empty.
 */
using UnityEngine;

public class VidCoinManualStarter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if (GameConstants.Instance.UseVidCoin)
		{
			if (!string.IsNullOrEmpty (GameConstants.Instance.VidCoinGameId))
			{
				VidCoin.StartWithGameId (GameConstants.Instance.VidCoinGameId);
            }
			else
			{
				Debug.LogError ("[VidCoinManualStarter] Can't start VidCoin because no GameId is set in GameConstants");
            }
        }

       
	}
}
