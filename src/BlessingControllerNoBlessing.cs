/*
 * Version for play without blessings. DelayedStart only counts lines and picks limiters; it caches
 * no components and opens no menu. CanCreateSanctuary matches the base, except that a roll at or
 * below currentLimiters[0] places no pillar, so pillarPrefabs[0] is never chosen.
 */
using UnityEngine;

public class BlessingControllerNoBlessing : BlessingController
{
    public override void DelayedStart()
    {
        Observer.TraversedLine.AddListener(TakeAccountLine);

        if (SturmModificator.PILLARS)
        {
            currentLimiters = pillarsModeLimiters;
        }
        else
        {
            currentLimiters = basicLimites;
        }
    }

    public override bool CanCreateSanctuary(int x, out GameObject prefabPillar)
    {
        if (traversedLines - 3 > previosPillarLine)
        {
            if (x == 0 || x == 7)
            {
                prefabPillar = null; // рельсы
                return false;
            }

            previosPillarLine = traversedLines;
            float randomRange = UnityEngine.Random.Range(0f, 1f);
            // A roll of 0.01 now gives nothing but still uses the spacing window set above. In
            // basic mode this drops the pillar chance from 16% to 14%.
            if (randomRange > currentLimiters[0] && randomRange <= currentLimiters[1])
            {
                prefabPillar = pillarPrefabs[1];
                return true;
            }
            else if (randomRange > currentLimiters[1] && randomRange <= currentLimiters[2])
            {
                prefabPillar = pillarPrefabs[2];
                return true;
            }
            else if (randomRange > currentLimiters[2] && randomRange <= currentLimiters[3])
            {
                prefabPillar = pillarPrefabs[3];
                return true;
            }
        }

        prefabPillar = null; // проверка не пройдена
        return false;

    }

}
