using UnityEngine;

/* GameManager
 * ===========
 * - Keeps the score and the state of the game in the gameplay scene, and shows or hides the HUD.
 */

public class GameManager : MonoBehaviour
{
	public static GameManager Instance;     // Singleton
	public enum GameState { MENU, INGAME, GAMEOVER }

	public GameState CurrentGameState;      // INGAME from the start of the level until the game over
	public int CurrentScore;                // Score of the level being played

	private void Awake()
	{
		Instance = this;
	}

	// A level starts from a score of 0
	public void StartGameplay()
	{
		SetScore(0);
		CurrentGameState = GameState.INGAME;
	}

	public void GameOver()
	{
		CurrentGameState = GameState.GAMEOVER;
	}

	// Negative points are added too, so the score may go below 0
	public void AddScore(int points)
	{
		CurrentScore += points;
	}

	public void SetScore(int score)
	{
		CurrentScore = score;
	}

	public void ShowHUD(bool show)
	{
		if (show)
		{
			UIGameplayController.Instance.ShowHUD();
		}
		else
		{
			UIGameplayController.Instance.HUD.SetActive(false);
		}
	}
}
