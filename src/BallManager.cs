using UnityEngine;

/* BallManager
 * ===========
 * - Basically keep track of every ball wich are in the game. In the most appropriate moment, it gives back the token (or "ball" here).
 * - Also define basic variables to initialize every other balls.
 */

public class BallManager : MonoBehaviour
{
	public static BallManager Instance;     // Singleton
	/// <summary>
	/// Starts at 0 and is raised once per ChangeBall call: 1 to 3 pick a ball and 4 ends the game.
	/// </summary>
	public int playingBall;                 // Simple arithmetic that increase every time the "Scripts/Ball/ChangeBall" function is called. Indicate how roaming balls are in game.	
	public Ball ball1;                      // Reference to the first ball object which is generated when the game begins.
	public Ball ball2;                      // Reference to the second ball object which will be generated after the first rolling ball action.
	public Ball ball3;                      // Reference to the last ball object that will be generated after the second rolling ball action.
	private Vector3 startingPosition;       // Basicaly the center. The starting position of the ball when generated.
	public AudioClip whistleSound;          // "Woaaahh"
	public AudioClip scoringSound;          // all musical notes reunites
	public AudioClip stadiumSound;          // ambient sound

	public float scoringSoundPitch;         
	public float initialBallTranslationTime = 0.5f;     // The time it'll take for the ball to fly to the center.

/*  Functions
 *  =========
 * - Awake: Initialize singleton
 * - Start: Actions to call when the scene start 
 * - ChangeBall: Called at start and each time a ball stops
 */

	private void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		SoundManager.Instance.PlayInLoop(stadiumSound); // setting of the stadium sound

		//Initializing ball
		startingPosition = ball1.transform.position; //center ball
		// The first call uses up count 1 and hands ball 1 to the kicker.
		ChangeBall();
	}

	void Update()
	{
		
	}

	// Change ball every time
	public void ChangeBall()
	{
		playingBall++;
		Debug.Log ("Changing ball : " + playingBall);

		// Actions
		if (playingBall == 1) // Initialize the ball and all the things associated with her.
		{
			ball1.Initialize ();
			// Cancels any running tween on the ball so the move to the centre is not fought by an
			// older one.
			LeanTween.cancel (ball1.gameObject);
			LeanTween.move (ball1.gameObject, startingPosition, initialBallTranslationTime);
		}
		if (playingBall == 2) // Initialize, cancel LeanTween and move the ball to the starting position.
		{
			ball2.Initialize ();
			LeanTween.cancel (ball2.gameObject);
			LeanTween.move (ball2.gameObject, startingPosition, initialBallTranslationTime);
		}
		if (playingBall == 3)
		{
			ball3.Initialize ();
			LeanTween.cancel (ball3.gameObject);
			LeanTween.move (ball3.gameObject, startingPosition, initialBallTranslationTime);
		}
		// Every ChangeBall call after the third ball reaches GameOver again; nothing here stops
		// repeated calls.
		if (playingBall > 3) // If there is no more ball, the game ends.
		{
			GameOver.Instance.Initialize();
		}
	}
}
