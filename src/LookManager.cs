using UnityEngine;

/* LookManager
 * ===========
 * - Gives the defenders a random look: a hair sprite and a hair colour.
 */

public class LookManager : MonoBehaviour
{
	public static LookManager Instance;     // Singleton
	public Sprite[] hairs;                  // The hair sprites to choose from
	public Color[] hairColors;              // The hair colours to choose from

	private void Awake()
	{
		Instance = this;
	}

	public Sprite ReturnHair()
	{
		return hairs[Random.Range(0, hairs.Length)];
	}

	public Color ReturnColor()
	{
		return hairColors[Random.Range(0, hairColors.Length)];
	}
}
