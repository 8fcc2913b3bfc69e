using UnityEngine;

/* UIGameplayController
 * ====================
 * - Holds the HUD of the gameplay scene.
 */

public class UIGameplayController : MonoBehaviour
{
	public static UIGameplayController Instance;    // Singleton
	public GameObject HUD;                          // The HUD shown while playing

	private void Awake()
	{
		Instance = this;
	}

	public void ShowHUD()
	{
		HUD.SetActive(true);
	}
}
