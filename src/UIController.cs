using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/* UIController
 * ============
 * - Shows the screens of the menu scene: the level select of a pack, page by page.
 */

public class UIController : MonoBehaviour
{
	public static UIController Instance;    // Singleton
	public GameObject levelSelectScreen;    // The level select screen
	public Text[] levelEntries;             // One entry a level of the page

	private void Awake()
	{
		Instance = this;
	}

	// Each entry shows its level's number, saved stars and lock; entries past the pack's end are hidden
	public void ShowLevelSelect(int packId, int page)
	{
		List<Level> pack = Level.GetPackById(packId);
		levelSelectScreen.SetActive(true);

		for (int i = 0; i < levelEntries.Length; i++)
		{
			int index = page * levelEntries.Length + i;
			levelEntries[i].gameObject.SetActive(index < pack.Count);
			if (index < pack.Count)
			{
				int levelId = pack[index].id;
				levelEntries[i].text = "Level " + levelId + " " + (UserProgression.IsLevelUnlocked(packId, levelId)
					? new string('*', UserProgression.GetStarsForLevel(packId, levelId)).PadRight(3, '-') : "locked");
			}
		}
	}
}
