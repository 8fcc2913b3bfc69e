using UnityEngine;
using UnityEngine.UI;

/* Goal
 * ====
 * - The Goalline script was unusable. Therefore we did a simple check script that detect if we are on the goalline, apply the goal animation and give points. 
 */

public class Goal : MonoBehaviour
{
	public static Goal Instance;                // Singleton
	private Animation goalScoredAnimation;      // The all text animation appearing when a goal is scored
	public Ball ball;                           // Reference the current ball
	public int goalsScored;                     // Sum of all goals scored this way
	private Text scoredBallsText;               // The content of the text to display


	/*  Functions
 * 	 =========
 * 	 - Awake: Called when this game object is created, initialize singleton.
 * 	 - Start: Called when the script is enabled. Assign the text and animations.
    - Update: Called every frame.
    - OngTriggerEnter2D: So the definition altogether, it's what's the script look like for. Check if the ball has passed the goal line then call GoalScored() and its functions.
 *   - GoalScored(): Apply the changes if True. All the actions to display or not.
 * 
 */
	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		goalScoredAnimation = GameObject.Find ("Goal Text").GetComponent<Animation> ();
		// Returns whichever Ball is found first; scoring uses the ball from the trigger, not this
		// field.
		ball = FindObjectOfType<Ball>();
		scoredBallsText = GameObject.Find ("Scored Balls Text").GetComponent<Text>();
		scoredBallsText.text = "0/3";
	}

	private void Update()
	{

	}

    /* ********* Definition ***********/
	void OnTriggerEnter2D(Collider2D trig)
	{
		// Check is the object is Ball.
		if (trig.gameObject.tag == "Ball")
		{
			// Scoring comes before Stop, while the velocity used by the rocket speed check is
			// still intact.
			GoalScored();
			// Check rocket speed and call the animation
			trig.gameObject.GetComponent<Ball> ().CheckRocketSpeed ();

			trig.gameObject.GetComponent<Ball> ().Stop ();
		}
	}

	void GoalScored()
	{
		
		goalsScored++;
		// The count is out of three balls per level, e.g. two goals shows "2/3".
		scoredBallsText.text = goalsScored.ToString () + "/3";
		GameManager.Instance.AddScore (200);
		goalScoredAnimation.Play();
	}

}
