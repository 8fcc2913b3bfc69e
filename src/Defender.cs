using UnityEngine;

/* Defender
 * ========
 * Defender is responsible of the behaviour of the defenders staying on the field.
 * Handles the movement of the players using LeanTween.cs and the setting of the player using the LookManager.cs.
 *
 */


public class Defender : MonoBehaviour
{
	public bool moveHorizontally;
	public bool beginMovingRight;
	/// <summary>
	/// Exactly one of right/left and one of top/bottom is set in Initialize; CheckPosition swaps
	/// each pair.
	/// </summary>
	private bool isMovingRight;         // Moving right state
	private bool isMovingLeft;          // Moving left state
	
	public bool moveVertically;
	public bool beginMovingDown;
	private bool isMovingTop;           // Moving top state
	private bool isMovingBottom;        // Moving bottom state
	
	public float durationOfMovement;    // Duration for one movement
	public float movementDistance;      // Distance for one movement
	
	/// <summary>
	/// The first leg starts at the centre and covers only half the full span, so it is given half
	/// the duration to keep the speed the same.
	/// </summary>
	private bool hasAlreadyReachedDestinationOnce;          // Set once an end position has been reached
	
	private Vector3 startingPosition;                       // Founds the position when the script is activate
	private Vector3 rightPositionToReach;                   // Founds the position at the right
	private Vector3 leftPositionToReach;                    // Founds the position at the left
	private Vector3 topPositionToReach;                     // Founds the position at the top
	private Vector3 bottomPositionToReach;                  // Founds the position at the bottom
	
	public SpriteRenderer hairRenderer;
	private Sprite hair;
	private Color hairColor;
	
	
/* Functions
 * =========
 * - Start(): Founds the "Hair" gameObject.
 * - Initialize(): Initialize the position of the defender by initializing all its variables.
 * - Update(): Check if the defender is in the right position and begin to move.
 * - Move(): Make the defender move horizontally or vertically.
 * - MoveHorizontally(): Initialize moving right and left. 
 * - MoveVertically(): Initialize moving top and bottom.
 * - CheckPosition(): Check if the defender has arrive the maximum position or not and change the moving state if necessary.
 * - AssignHair(): Assign the hair to the defender with random hair and color with the LookManager().
 */
	
	private void Start()
	{
		// We found the "Hair" gameobject
		hairRenderer = gameObject.transform.Find ("Hair").GetComponent<SpriteRenderer>();

		// Positions are taken in Start, so the defender's placement in the scene is the centre of
		// its patrol.
		Initialize();
	}
	
	
	private void Initialize()
	{
		// We initialize the position of the defender
		startingPosition = gameObject.transform.position;
		
		// The patrol spans movementDistance on each side, e.g. x=2 and distance 1.5 gives -0.5 to
		// 3.5.
		leftPositionToReach = new Vector3(startingPosition.x - movementDistance, startingPosition.y, startingPosition.z);
		rightPositionToReach = new Vector3(startingPosition.x + movementDistance, startingPosition.y, startingPosition.z);
		topPositionToReach = new Vector3(startingPosition.x, startingPosition.y + movementDistance, startingPosition.z);
		bottomPositionToReach = new Vector3(startingPosition.x, startingPosition.y - movementDistance, startingPosition.z);
		
		if (beginMovingRight)
		{
			isMovingRight = true;
		}
		else
		{
			isMovingLeft = true;
		}
		
		if (beginMovingDown)
		{
			isMovingBottom = true;
		}
		else
		{
			isMovingTop = true;
		}
		
		Move();
		
		// We assign a hair to our defender calling the function
		AssignHair();
	}
	
	private void Update()
	{
		CheckPosition();
	}
	
	private void Move()
	{
		// We check the type of movement and use the appropriate function
		if (moveHorizontally)
		{
			MoveHorizontally();
		}
		else if (moveVertically)
		{
			MoveVertically();
		}
	}
	
	private void MoveHorizontally()
	{
		if (isMovingRight)
		{
			// Cancels the current tween so two moves are never tweening the same object at once.
			LeanTween.cancel(gameObject);
			// If the defender has already reached the destination once, one movement takes the whole duration
			if (hasAlreadyReachedDestinationOnce)
			{
				LeanTween.move(gameObject, rightPositionToReach, durationOfMovement);
			}
			else // We keep the same speed
			{
				// Half the duration for half the distance, e.g. duration 2 moves centre to edge in
				// 1.
				LeanTween.move(gameObject, rightPositionToReach, durationOfMovement / 2);
			}
		}
		
		if(isMovingLeft)
		{
			LeanTween.cancel(gameObject);
			// If the defender has already reached the destination once, one movement takes the whole duration
			if (hasAlreadyReachedDestinationOnce)
			{
				LeanTween.move(gameObject, leftPositionToReach, durationOfMovement);
			}
			else // We keep the same speed
			{
				LeanTween.move(gameObject, leftPositionToReach, durationOfMovement / 2);
			}
		}
	}
	
	private void MoveVertically()
	{
		if (isMovingTop)
		{
			LeanTween.cancel(gameObject);
			// If the defender has already reached the destination once, one movement takes the whole duration
			if (hasAlreadyReachedDestinationOnce)
			{
				LeanTween.move(gameObject, topPositionToReach, durationOfMovement);
			}
			else // We keep the same speed
			{
				LeanTween.move(gameObject, topPositionToReach, durationOfMovement / 2);
			}
		}
		
		if(isMovingBottom)
		{
			LeanTween.cancel(gameObject);
			// If the defender has already reached the destination once, one movement takes the whole duration
			if (hasAlreadyReachedDestinationOnce)
			{
				LeanTween.move(gameObject, bottomPositionToReach, durationOfMovement);
			}
			else // We keep the same speed
			{
				LeanTween.move(gameObject, bottomPositionToReach, durationOfMovement / 2);
			}
		}
	}
	
	private void CheckPosition()
	{
		// Check position at right
		if (gameObject.transform.position.x >= rightPositionToReach.x)
		{
			if (!hasAlreadyReachedDestinationOnce)
			{
				hasAlreadyReachedDestinationOnce = true;
			}
			
			// We change direction
			if (isMovingRight)
			{
				isMovingRight = false;
				isMovingLeft = true;
				
				Move();
			}
		}
		
		// Check position at left
		else if (gameObject.transform.position.x <= leftPositionToReach.x)
		{
			if (!hasAlreadyReachedDestinationOnce)
			{
				hasAlreadyReachedDestinationOnce = true;
			}
			
			// We change direction
			if (isMovingLeft)
			{
				isMovingRight = true;
				isMovingLeft = false;
				
				Move();
			}
		}
		
		// Check position at top
		else if (gameObject.transform.position.y >= topPositionToReach.y)
		{
			if (!hasAlreadyReachedDestinationOnce)
			{
				hasAlreadyReachedDestinationOnce = true;
			}
			
			// We change direction
			if (isMovingTop)
			{
				isMovingTop = false;
				isMovingBottom = true;
				
				Move();
			}
		}
		
		// Check position at bottom
		else if (gameObject.transform.position.y <= bottomPositionToReach.y)
		{
			if (!hasAlreadyReachedDestinationOnce)
			{
				hasAlreadyReachedDestinationOnce = true;
			}
			
			// We change direction
			if (isMovingBottom)
			{
				isMovingTop = true;
				isMovingBottom = false;
				
				Move();
			}
		}
	}
	
	// We assign a hair model using LookManager.cs functions.
	private void AssignHair()
	{
		// We request an hairsprite from the LookManager
		hair = LookManager.Instance.ReturnHair ();
		
		// We then apply it on the sprite Renderer
		hairRenderer.sprite = hair;
		
		// We request a random color from the list of hair from LookManager
		hairColor = LookManager.Instance.ReturnColor ();
		
		// We then apply it to the assignated Sprite Renderer
		hairRenderer.color = hairColor;
	}
} 
