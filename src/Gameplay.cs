using UnityEngine;
using System.Collections.Generic;

/* Gameplay
 * ========
 * - Very short script basically only calling the StartGameplay function from GameManager.cs to initialize the level. Then initialize the ball spawning process.
 */

public class Gameplay : MonoBehaviour {

	public static Gameplay Instance;
	private Touch touch;
	public FacebookFriendInformations FriendModel;

	AudioSource winSound; // One of the "LetsGo" sound

	[HideInInspector]
	List<ParticleSystem> particles = new List<ParticleSystem>();

	void Awake()
	{
		Instance = this;
	}
	
	void Start ()
	{
		// Friend system
		if (FacebookFriendManager.Instance != null)
		{
			// Friend markers are spawned only when the Facebook friend manager is in the scene.
			FacebookFriendManager.Instance.SpawnInGameFriends (10);
		}
		
		
		// Throws if no object named "Win" with an AudioSource is in the scene.
		winSound = GameObject.Find ("Win").GetComponent<AudioSource>();
		

        // Track
        if (UserIntel.Instance != null)
        {
            UserIntel.Instance.StartGameplay();
        }
		// Tracking runs before gameplay starts, so StartGameplay is not waiting on it.
		StartGameplay();
	}
	
	void Update ()
	{
		// Game Logic

		for (int i = 0; i < Input.touchCount; i++)
		{
			touch = Input.GetTouch(i);
			
			if (touch.phase == TouchPhase.Began)
			{
				if (GameManager.Instance.CurrentGameState == GameManager.GameState.INGAME)
				{
				}
			}
		}
	
	}

    /* Called when the level object initiate */
	public void StartGameplay ()
	{
		// Call the basic function of initalization of the ball 
		GameManager.Instance.StartGameplay();
		
		// Show HUD
		GameManager.Instance.ShowHUD(true);

		//promotion
        if (PromoManager.Instance!=null)
		PromoManager.Instance.ShowInterstitialForReviewer ();
	}
	
	public void GameplayNextStep ()
	{
	}

	// get friend position
	public Vector3 GetFriendPositionFromScore(float score)
	{
		Debug.LogWarning ("[Gameplay] Make sure this function is correct with your gameplay.");
		// x is fixed at 3 and y is half the score, e.g. score 400 gives (3, 200).
		return new Vector3 (3, score/2); // make in function of the score
	}
	
}
