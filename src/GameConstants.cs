using UnityEngine;

/* GameConstants
 * =============
 * - The settings of the game, kept across the scenes. A publisher sets the share link and the video ads.
 */

public class GameConstants : MonoBehaviour
{
	public static GameConstants Instance;                   // Singleton
	public string GameName = "Football";                    // Name of the game in the shared messages
	public string Get8secUrl = "https://example.com/";      // Link to the game in the shared messages
	public bool UseVidCoin = false;                         // Are the video ads started at launch ?
	public string VidCoinGameId = "";                       // Game id given by the video ads publisher

	private void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
