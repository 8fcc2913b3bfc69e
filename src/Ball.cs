using UnityEngine;

/* Ball
 * ====
 * - Handle the individual behaviour of each ball when shooted by the player. 
 */

public class Ball : MonoBehaviour
{
	private Rigidbody2D m_Rigidbody;                // Ball RigidBody2D component
	private CircleCollider2D m_Collider;            // Ball collider
	private Vector3 startingPosition;               // Simply the ball's initial position

	private Animation soCloseTextAnimation;         // Affiche "So close !"
	private Animation ricochetTextAnimation;        // Affiche "Ricochet !"
	private Animation stoppedTextAnimation;         // Affiche "Player stopped !"
	private Animation rocketSpeedTextAnimation;     // Affiche "Rocket speed !"
	private Animation touchedPostTextAnimation;     // Affiche "Post !"
	private Animation boomerangTextAnimation;       // Affiche "Boomerang !"
	private Animation screenshakeAnimation;         // Make the screen shake

	private bool hasCrossedTheComebackLine;         // Has the player shooted the ball and made it go in front of him
	private bool IsBeingActive;                     // Is the ball active ? (all started at false)
	public float speedNeededForRocketSpeed = 10f;   // Speed needed to activate the "Rocket Speed" event
	public float speedLimitForBallStop = 1f;        // Speed limit under which the ball is considered inactive and stoped
	public float maxSpeed = 30f;                    // Max speed for the ball


/*  Functions
 *  =========
 * - Awake: Called when this game object is created, initialize components.
 * - Start: Called when the script is enabled, assign animations to display.
 * - Update: Check every frame if the ball should be considered as inactive
 * - Initialize: Make this ball the current ball of the footballer
 * - OnCollisionEnter: Collision function between the Ball and another collider, checks if Wall, Post or DeadZone.
 * - OnTriggerEnter: Trigger function between the Ball and another collider, checks if So Close, Comeback Line or Defender.
 * - Shoot: Apply the calculated force on Ball's RigidBody2D
 * - CheckRocketSpeed: Called only in certain circumstances. Calculate if the ball has a speed to activate the Rocket Speed event
 */


	private void Awake()
	{
		m_Rigidbody = GetComponent<Rigidbody2D> ();
		m_Collider = GetComponent<CircleCollider2D> ();
	}

	private void Start ()
	{
		startingPosition = transform.position;

		// We get all the animations to display
		soCloseTextAnimation = GameObject.Find ("So Close Text").GetComponent<Animation>();
		ricochetTextAnimation = GameObject.Find ("Ricochet Text").GetComponent<Animation>();
		stoppedTextAnimation = GameObject.Find ("Stopped Text").GetComponent<Animation>();
		rocketSpeedTextAnimation = GameObject.Find ("Rocket Speed Text").GetComponent<Animation>();
		touchedPostTextAnimation = GameObject.Find ("Touched Post Text").GetComponent<Animation>();
		boomerangTextAnimation = GameObject.Find ("Boomerang Text").GetComponent<Animation>();
		screenshakeAnimation = Camera.main.GetComponent<Animation>();
	}

	public void Reset()
	{
		/* UNUSED */
	}

	// Constantly checks if the ball should be considered as active or not.
	private void Update()
	{
		if (IsBeingActive)
		{
			// Both axes are compared by their size, so a ball is stopped only when it is slow in
			// every direction.
			if (Mathf.Abs(m_Rigidbody.velocity.x) < speedLimitForBallStop)
			{
				if(Mathf.Abs(m_Rigidbody.velocity.y) < speedLimitForBallStop)
				{
					Stop();
				}
			}
		}
	}

	// Initialize the game object calling our function from "BallManager.cs"
	public void Initialize()
	{
		Footballer.Instance.CurrentBall = this;
	}

	public void Stop()
	{
		// Guards against a second ChangeBall when several stop triggers (dead zone, defender,
		// goal, keeper) hit the same ball.
		if (!IsBeingActive) // if it's not actived is return 
			return;

		IsBeingActive = false; // deactivated the ball
		// Turning the collider off keeps a stopped ball from firing further triggers or scoring.
		m_Collider.enabled = false; // deactivated the ball 'collider
		m_Rigidbody.velocity = Vector3.zero; // to place the balle stop 
		GetComponent<SpriteRenderer>().color = Color.grey;   // grey out the stopped ball
		// Every stopped ball advances BallManager by one, so each ball must call this once only.
		BallManager.Instance.ChangeBall(); // call the function ChangeBall()
	}

	// Function is called when the object (ball) colides with another object (wall)
	private void OnCollisionEnter2D(Collision2D coll)
	{
		// Wall Collision
		if (coll.gameObject.CompareTag("Wall"))
		{
	
			// The text parent is moved to the ball so the popup shows where the hit happened.
			ricochetTextAnimation.gameObject.transform.parent.transform.position = this.gameObject.transform.position;
			ricochetTextAnimation.Play();
			GameManager.Instance.AddScore(100);
		}

		if (coll.gameObject.CompareTag("Goal Post"))
		{
			touchedPostTextAnimation.gameObject.transform.parent.transform.position = this.gameObject.transform.position;
			touchedPostTextAnimation.Play ();
			GameManager.Instance.AddScore (50);
		}

		// Dead Zone Collision
		if (coll.gameObject.CompareTag("Dead Zone"))
		{
			// LosingConditions
			Stop();
		}
	}

	// Function is called when the object (ball) trigerring with another object (wall)
	void OnTriggerEnter2D(Collider2D trig)
	{
		if (trig.gameObject.name == "So Close Collider") // if the ball touch a collider named "So Close Collider", it play an animation "So Close"
		{
			soCloseTextAnimation.gameObject.transform.parent.transform.position = this.gameObject.transform.position;
			soCloseTextAnimation.Play();
			GameManager.Instance.AddScore(50);
		}

		if (trig.gameObject.name == "Comeback Line") // If it touch the "Comeback Line" it play the "Boomerang Animation"
		{
			// The first crossing is the ball leaving the kicker; a second crossing means it came
			// back, costing 100 points and ending the ball.
			if (!hasCrossedTheComebackLine) // if it has been hitted before the line, his state not change
			{
				hasCrossedTheComebackLine = true;
			} 
			else // if a ball is shooted to our "semi-rocket speed" and make it come back to us, par the "comeback line" it play the "Boomerang animation"
			{
				boomerangTextAnimation.transform.parent.transform.position = Footballer.Instance.transform.position;
				boomerangTextAnimation.Play ();
				GameManager.Instance.AddScore (-100);

				Stop (); // Next ball
			}
		}

		if (trig.gameObject.CompareTag("Defender"))
		{
			// LosingConditions
			Stop ();
			stoppedTextAnimation.Play();

			screenshakeAnimation.Play();

			GameManager.Instance.AddScore (-150);

			SoundManager.Instance.Play(BallManager.Instance.whistleSound); // Play the whistle sound
			
			// Making sure that the SoCloseAnimation isn't playing
			if (soCloseTextAnimation.isPlaying)
			{
				soCloseTextAnimation.Stop();
				// Parks the hidden popup far off screen so a cut-off "So Close" text does not stay
				// visible.
				soCloseTextAnimation.gameObject.transform.position = new Vector2(1000, 1000);
			}
		}
	}

	// Shoot the ball using the vector from the player's 'belt buckle'
	public void Shoot(Vector2 dir)
	{
		// Set before the velocity, so Update judges speed only after a shot has been made.
		IsBeingActive = true; // activation of the ball when shooting it

		// If x or y of the velocitiy exceeds the max speed, we cut it down to keep the shoot fair
		if (Mathf.Abs(dir.x) > maxSpeed)
		{
			dir.x = Mathf.Sign(dir.x) * maxSpeed;
		}
		if (Mathf.Abs(dir.y) > maxSpeed)
		{
			dir.y = Mathf.Sign(dir.y) * maxSpeed;
		}

		// We apply the calculated velocity directly on RigidBody2D
		m_Rigidbody.velocity = dir;
	}

	// Check if the ball has a speed that activates the "Rocket Speed" event (or the "Semi Rocket Speed" event)
	public void CheckRocketSpeed()
	{
		// Either axis alone reaching the threshold is enough, e.g. velocity (2, 10) with threshold
		// 10 earns the bonus.
		if (Mathf.Abs(m_Rigidbody.velocity.x) >= speedNeededForRocketSpeed || Mathf.Abs(m_Rigidbody.velocity.y) >= speedNeededForRocketSpeed)
		{
			rocketSpeedTextAnimation.transform.parent.transform.position = Footballer.Instance.transform.position;
			rocketSpeedTextAnimation.Play();
			GameManager.Instance.AddScore(100);
		}
	}
}
