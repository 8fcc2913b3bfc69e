using System.Collections.Generic;

/* Level
 * =====
 * - A level of the game: its id and the scores needed for each star.
 * - Also holds the game's level table, pack by pack. Level ids are unique across the packs and start at 0.
 */

public class Level
{
	public int id;                  // Index of the level's layout in the gameplay scene
	public float[] starThresholds;  // Scores needed for one, two and three stars

	public static readonly List<List<Level>> Packs = new List<List<Level>>
	{
		new List<Level>
		{
			new FootballLevel { id = 0, starThresholds = new float[] { 200, 400, 600 } },
			new FootballLevel { id = 1, starThresholds = new float[] { 200, 450, 700 } },
			new FootballLevel { id = 2, starThresholds = new float[] { 250, 500, 750 } },
			new FootballLevel { id = 3, starThresholds = new float[] { 250, 550, 800 } },
		},
		new List<Level>
		{
			new FootballLevel { id = 4, starThresholds = new float[] { 300, 600, 900 } },
			new FootballLevel { id = 5, starThresholds = new float[] { 300, 650, 1000 } },
		},
	};

	// One star for each threshold the score reaches
	public virtual int GetStarsForScore(float score)
	{
		int stars = 0;
		foreach (float threshold in starThresholds)
		{
			if (score >= threshold)
			{
				stars++;
			}
		}
		return stars;
	}

	public static List<Level> GetPackById(int packId)
	{
		return Packs[packId];
	}

	// The level with this id, or null past the last one
	public static Level GetLevelById(int id)
	{
		foreach (List<Level> pack in Packs)
		{
			foreach (Level level in pack)
			{
				if (level.id == id)
				{
					return level;
				}
			}
		}
		return null;
	}
}
