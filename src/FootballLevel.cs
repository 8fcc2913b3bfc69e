/*
 * Star rating for football levels, passed unchanged to the base Level rule.
 */
using UnityEngine;

public class FootballLevel : Level
{
    public override int GetStarsForScore(float score)
    {
        return base.GetStarsForScore(score);
    }
}
