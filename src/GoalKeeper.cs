using UnityEngine;

/* Goal Waycrosser and interactible Object
 * ======================================
 * - Detect collision for both 2D and 3D because certain object prefer 2D and some other 3D approach
 * - Simply detect the ball by its tag and if the contact point is lower than the goalKeeper's position, the ball is definitivelty stopped as thrown on his gloves. Else it continue.
 */

public class GoalKeeper : Defender {

	public Collider Hands;	// Get HandCollider

    void OnCollisionEnter(Collision c)
    {
		if (c.collider.CompareTag ("Ball")) // Check if it's the ball by its tag
        {
			if (c.contacts.Length > 0) // Check for the position of the contact
            {
				// Only contacts below the keeper's centre count as a catch; higher contacts let
				// the ball carry on.
				if (c.contacts[0].point.y < transform.position.y)
                {
					Ball b = c.collider.GetComponent<Ball>();
					b.Stop();
					b.transform.position = this.transform.position;
					// Parenting makes the caught ball move with the keeper's patrol.
					b.transform.parent = this.transform;
                }
            }
        }
    }

	void OnCollisionEnter2D(Collision2D c)
	{
		if (c.collider.CompareTag ("Ball")) // Check if it's the ball by its tag
		{
			if (c.contacts.Length > 0) // Check for the position of the contact
			{
				if (c.contacts[0].point.y < transform.position.y)
				{
					Ball b = c.collider.GetComponent<Ball>();
					b.Stop();
					b.transform.position = this.transform.position;
					b.transform.parent = this.transform;
				}
			}
		}
	}
}
