using UnityEngine;

/* UserProgression
 * ===============
 * - Saves the player's score, stars and unlocked levels in PlayerPrefs.
 * - Level ids are unique across the packs, so the keys use the level id alone; the pack id is taken as the callers give it.
 */

public static class UserProgression
{
	public static void SaveScoreForLevel(int packId, int levelId, int score)
	{
		PlayerPrefs.SetInt("score_" + levelId, score);
		PlayerPrefs.Save();
	}

	public static void SaveStarsForLevel(int packId, int levelId, int stars)
	{
		PlayerPrefs.SetInt("stars_" + levelId, stars);
		PlayerPrefs.Save();
	}

	public static void UnlockLevel(int packId, int levelId)
	{
		PlayerPrefs.SetInt("unlocked_" + levelId, 1);
		PlayerPrefs.Save();
	}

	public static int GetStarsForLevel(int packId, int levelId)
	{
		return PlayerPrefs.GetInt("stars_" + levelId);
	}

	// The first level is always unlocked
	public static bool IsLevelUnlocked(int packId, int levelId)
	{
		return levelId == 0 || PlayerPrefs.GetInt("unlocked_" + levelId) == 1;
	}
}
