/*
 * Key pickup for the secret chest. AdditionalInfo shows the loot variant and stores its index as
 * chestIndex, which PowerUpChest compares with the key index. Absorption by the player marks that
 * the player holds a key. When the one-second shrink ends, the key reports to
 * SpawnerAssistantSecret that it has left the game.
 */
using UnityEngine;

public class PowerUpKey : PowerUp
{
    protected SpawnerAssistantSecret spawnerAssistantSecret;
    protected Transform playerTransform;

    [SerializeField]
    protected GameObject[] lootVariants;
    /// <summary>
    /// Same value as the lootIndex passed to AdditionalInfo; the chest subclass uses it for the
    /// lock check.
    /// </summary>
    protected int chestIndex;
    public override void Awake()
    {

    }

    /// <summary>
    /// lootIndex must be within lootVariants; it picks both the visual and the chest identity.
    /// </summary>
    public void AdditionalInfo(int lootIndex, SpawnerAssistantSecret sA, Transform pT)
    {
        lootVariants[lootIndex].SetActive(true);
        spawnerAssistantSecret = sA;
        playerTransform = pT;

        chestIndex = lootIndex; 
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
            // Reports the key as gone once the shrink completes.
            if (u >= 1)
            {
                spawnerAssistantSecret.KeyNotInGame();
                Destroy(gameObject);
            }

        }
    }
    public override void AbsorbedBy(AbsorberType aT = AbsorberType.support)
    {
        if (!decreasing)
        {
            decreasing = true;
            startFadeTime = Time.time;
            timeToOvercome = Time.timeScale;
        }

        // There is no once-only guard here, so every player absorption sets the flag and plays the
        // sound.
        if (aT == AbsorberType.player)
        {
            AudioRepository.PlaySound("GhostPostulate");
            spawnerAssistantSecret.PLAYER_HAVE_KEY = true;

        }
    }

    public override void ActivateFading()
    {
        if (!decreasing)
        {
            decreasing = true;
            startFadeTime = Time.time;
            timeToOvercome = Time.timeScale;
        }
    }
}
