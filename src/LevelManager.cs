using UnityEngine;
using System.Collections.Generic;

/* LevelManager
 * ============
 * - Keeps the current pack and level across the scenes, and loads the levels.
 */

public class LevelManager : MonoBehaviour
{
	public static LevelManager Instance;        // Singleton
	public int CurrentPackId;                   // Pack chosen in the menu
	public List<Level> CurrentPack;             // Levels of the chosen pack
	public Level CurrentLevel;                  // Level being played
	public bool PreGeneratedLevel = true;       // The levels are laid out in the gameplay scene

	private void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void LoadLevelById(int id)
	{
		CurrentLevel = Level.GetLevelById(id);
		Application.LoadLevel("Gameplay");
	}

	// Past the last level, back to the menu
	public void NextLevel()
	{
		if (Level.GetLevelById(CurrentLevel.id + 1) != null)
		{
			LoadLevelById(CurrentLevel.id + 1);
		}
		else
		{
			Application.LoadLevel("Menu");
		}
	}
}
