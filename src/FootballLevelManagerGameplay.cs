using UnityEngine;
using System.Collections.Generic;

/* FootballLevel Manager Gameplay
 * ==============================
 * Handle the behaviour of the levels. Iterates troug them.
 */

public class FootballLevelManagerGameplay : MonoBehaviour {

    public List<GameObject> Levels = new List<GameObject>();

	// Use this for initialization
	void Start ()
    {
        // Without a LevelManager or a pre-generated level, the scene keeps whichever level objects
        // are already active.
        if (LevelManager.Instance != null && LevelManager.Instance.PreGeneratedLevel)
        {
            DisplayLevelWithIndex(LevelManager.Instance.CurrentLevel.id);
        }
    }

    public void DisplayLevelWithIndex(int index)
    {
        // Every level is deactivated first, so only one is active afterwards.
        foreach (GameObject l in Levels) // cancel others levels disaplayed
        {
            l.SetActive(false);
        }

        // The level id is used as a list index directly: ids must start at 0 and stay within
        // Levels.Count.
        Levels[index].SetActive(true); // activation of the actual level
    }
	
	
}
