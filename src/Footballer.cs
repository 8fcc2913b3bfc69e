using UnityEngine;
using UnityEngine.EventSystems;

/* Footballer
 * ==========
 * - Handle the shoot action. When Dragging, gives back a vector to Balls to activate them.
 */

public class Footballer : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
	public static Footballer Instance;      // Singleton.
	private Vector3 DefaultPosition;        // Set exactly in the center of X and near the bottom of Y. We calculate Dragging with it. The ball must get shooted where he is.
	public Ball CurrentBall;                // Reference to the current ball being playing.
	public AudioClip kickSound;             // The sound of the foot shooting the ball
	
	private GameObject panelTuto;           // The panel with the animation of the swipe
	private Animation animationTuto;        // Animation of the panel
	
	private Vector3 decalage;               // Created to contain the drag decalage to fix the delay when shoot the ball.
	private Vector3 newPosition;            // Created to contain the changing position of the driver's belt buckle.
	
	public float ForceMultiplier = 1f;      // The multiplier value of the force.
	
/*  Functions
 * =========
 * - Awake: Called when this game object is created, initialize singleton.
 * - Start: Called when the script is enabled, apply the animation on the screen if it's the first level.
 * - Update: Called each time a frame is processed.
 * - OnDrag(): Called when the player is dragging. Must be added to an object with a collider to work or it won't call the functions. Offset calculation.
 * - OnBeginDrag(): When the player grab the square (the belt bukle). Calculate the offset's value depending on the size of the screen.
 * - OnEndDrag(): Give the calculated value and changed position to the balls. They apply it to their RigidBody2D to evacuate the physical inertia of the ball.
 */

	private void Awake()
	{
		Instance = this;
	}

	private void Start ()
	{
		DefaultPosition = transform.position; // the belt buckle's rest position
		// Search the panel and the animation on it
		panelTuto = GameObject.Find ("Panel Tuto");
		animationTuto = panelTuto.GetComponent<Animation> ();

		// Verification if we are in the first level, if yes play the animation if no don't play it
		if (LevelManager.Instance != null && LevelManager.Instance.CurrentLevel.id <= 1)
        {
			panelTuto.SetActive(true);
			animationTuto.Play ();
		}
		else
        {
			panelTuto.SetActive(false);
		}
	}

	private void Update()
	{

	}

    public void OnBeginDrag(PointerEventData eventData)
    {
		Debug.Log ("STARTING DRAG");


		decalage = Camera.main.ScreenToWorldPoint(eventData.position); // we set the decalage between the position of the drag and the "belt buckle"
		decalage.z = 0; // We set up z (of the decalage) to 0. It's not used in 2D this way we avoid to shoot the ball towards someone
        // Stores the offset from the touch to this object, so a drag does not snap the object's
        // centre to the finger.
        decalage = transform.position - decalage; // We store the "semi-fluid" decalage in a variable for use it later.
    }

    public void OnDrag(PointerEventData eventData)
    {
        newPosition = Camera.main.ScreenToWorldPoint(eventData.position);// we set the position of the drag dans le Toile du jeu
        newPosition.z = 0; // We set up z (of the newPosition) to 0. It's not used in 2D this way we avoid to shoot the ball towards someone
		newPosition = newPosition + decalage; // we set the newPosition of the belt buckle in the game
		
		// The drag is clamped at the default height, so the buckle can only be pulled back, never
		// pushed up.
		if (newPosition.y > DefaultPosition.y) // if Y is upper that the default position we don't move on it
        {
			newPosition.y = DefaultPosition.y;
		}

		transform.position = newPosition; // we moove the belt buckle in the game
    }

	public void OnEndDrag(PointerEventData eventData)
    {
		Vector3 difference = transform.position - DefaultPosition; // difference between the current point and the default one
		// The force points opposite the pull, like a slingshot: pulling to (-1, -2) with
		// multiplier 5 gives (5, 10).
		Vector3 movement = new Vector3(-1 * difference.x * ForceMultiplier, -1 * difference.y * ForceMultiplier, 0);

		// Sends the buckle back to its default spot after every drag, whether or not a shot is
		// made.
		LeanTween.move(gameObject, DefaultPosition, 0.1f);
        // We apply the shoot on the ball, or not if the ball is null
        if (CurrentBall != null)
        {
			// A shot needs a component above the stop limit, either way; below it the ball would
			// stop on the next frame.
			if(Mathf.Abs(movement.x) > CurrentBall.speedLimitForBallStop || Mathf.Abs(movement.y) > CurrentBall.speedLimitForBallStop) // if the player move the "belt buckle"
            {
				CurrentBall.Shoot(new Vector2(movement.x, movement.y)); 
				SoundManager.Instance.PlayAtVolume(kickSound, 500f); // play the sound of the foot kicking the ball 
				// Clearing the reference allows one shot per ball until ChangeBall hands over the
				// next ball.
				CurrentBall = null;
            }
		}

		// The delay lets the last shot play out a moment before the screen is captured.
		if (BallManager.Instance.playingBall == 3) // if the ball is the last, take the screenshot
        {
			Invoke("TakeScreenshot", 0.4f); // screenshot
		}
    }

	private void TakeScreenshot()
    {
		GameOver.Instance.TakeScreenshot(); // screenshot method
	}

}
