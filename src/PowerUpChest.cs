/*
 * Chest pickup that opens with the matching key. It reuses chestIndex and spawnerAssistantSecret
 * from PowerUpKey, so AdditionalInfo must run first. The first absorption decides the reward and
 * starts a one-second shrink. When the shrink ends, the chest tells the spawner assistant that it
 * has left the field.
 */
using UnityEngine;

public class PowerUpChest : PowerUpKey
{

    /// <summary>
    /// Set after the first absorption of any kind, so only one absorption is ever judged.
    /// </summary>
    private bool alreadyTaked;


    /// <summary>
    /// The shrink starts only once, but reward logic still runs on the first call even if the
    /// shrink has already started.
    /// </summary>
    public override void AbsorbedBy(AbsorberType aT = AbsorberType.support)
    {
        if (!decreasing)
        {
            decreasing = true;
            startFadeTime = Time.time;
            timeToOvercome = Time.timeScale;
        }

        if (!alreadyTaked)
        {
            // An absorber other than the player uses up the chest without a reward, because
            // alreadyTaked is still set.
            if (aT == AbsorberType.player)
            {
                if (spawnerAssistantSecret.PLAYER_HAVE_KEY)
                {
                    // The key is used up only on a match; with a wrong key PLAYER_HAVE_KEY stays
                    // true.
                    if (spawnerAssistantSecret.KEY_INDEX == chestIndex)
                    {
                        //аналогично, выдача наград!
                        spawnerAssistantSecret.ReciveAwards();
                        spawnerAssistantSecret.PLAYER_HAVE_KEY = false;
                        AudioRepository.PlaySound("GhostPostulate");
                    }
                    else
                    {
                        Debug.Log("Ключ не подошел к замку. Может его сломать?");
                        AudioRepository.PlaySound("GhostHeHe");
                    }


                }
                else
                {
                    AudioRepository.PlaySound("GhostHeHe");
                }
            }

            alreadyTaked = true;
        }

    }

    public override void Update()
    {
        //кнопка просто уменьшается (по сути, падает)
        if (decreasing)
        {
            u = ((Time.time - startFadeTime) / timeToOvercome);
            uDerrivated = animationCurve.Evaluate(u);

            tempScale = (1 - uDerrivated) * startScale + uDerrivated * finalScale;
            transform.localScale = tempScale;
            // The spawner is told just before destruction, once u reaches 1.
            if (u >= 1)
            {
                spawnerAssistantSecret.ChestNotInField();
                Destroy(gameObject);
            }

        }
    }

}
