/*
 * Makes an enemy figure behave as a barrel obstacle, with the variant chosen by index.
 * DelayedStart and then AdditionalInfo must both run before the barrel is used. Variant 0 reacts
 * to the player's distance through two calls of CheckOporitunity. The first call within 3.5 units
 * arms it and shows smoke and a danger zone. The next call explodes it, hurts the player if still
 * within range, blasts neighbouring grid figures and removes the barrel. A projectile hit removes
 * any variant, and only variant 1 also blasts its neighbours.
 */
using Cinemachine;
using UnityEngine;

public class Barrel_Obstacle : EnemyFigure
{
    [SerializeField] private GameObject[] barrelTypes;
    [SerializeField] private GameObject smoke;
    [SerializeField] private GameObject dangerZone;

    private int barrelIndex;
    private SimpleSpawner simpleSpawner;
    private GrenadeExplode grenadeExplode;
    private bool charged;
    private float distance;
    private PlayerHunter playerHunter;
    private Camera mainCam;

    /// <summary>
    /// Sets up the shared enemy references and adds a red outline, three units wide, that stays
    /// hidden until something enables it.
    /// </summary>
    public override void DelayedStart(Figure fG, EnemyAtack enemyA, Utils uT, Transform pT, GameManager gM, FractureRepository frRep, OutlineController oC, ParticleController pC)
    {
        particleController = pC;
        figure = fG;
        outlineController = oC;
        outline = gameObject.AddComponent<Outline>();
        outline.OutlineMode = Outline.Mode.OutlineAll;
        outline.OutlineColor = Color.red;
        outline.OutlineWidth = 3f;
        outline.enabled = false;


        enemyAtack = enemyA;
        utils = uT;
        points = new();
        playerTransform = pT;
        gameManager = gM;
        fractureRepository = frRep;
    }
    /// <summary>
    /// bI picks which barrelTypes model is shown and which behaviour applies, so it must be a valid
    /// index into that array.
    /// </summary>
    public void AdditionalInfo(int bI, SimpleSpawner sS, GrenadeExplode gE, PlayerHunter pH, Camera mC)
    {
        barrelTypes[bI].SetActive(true);
        barrelIndex = bI;
        simpleSpawner = sS;
        grenadeExplode = gE;
        playerHunter = pH;
        mainCam = mC;
    }
    public override void HideZ() { }
    public override void FigureCombat() { }

    /// <summary>
    /// Always returns false, so the barrel never takes part in the normal attack. The call is used
    /// only as a per-turn tick for variant 0.
    /// </summary>
    public override bool CheckOporitunity(Vector2 black, Vector2 player, int attackNumber)
    {
        if (barrelIndex == 0)
        {
            // Distance is measured again on every call, so the armed check and the damage check
            // each use the player's current position.
            distance = (transform.position - playerTransform.position).magnitude;
            if (!charged)
            {
                if (distance < 3.5f)
                {
                    charged = true;
                    smoke.SetActive(true);
                    dangerZone.SetActive(true);
                }
            }
            else
            {
                // Once armed, the barrel explodes on this call whatever the distance. The range
                // only decides whether the player takes the 10 points of damage.
                if (distance < 3.5f)
                {
                    playerHunter.CreateFloatingScore(-10, mainCam.WorldToScreenPoint(playerTransform.position));
                    playerHunter.HurtAnmation();
                    Observer.OnRecieveAttack(-10);
                }
                // If the barrel is not found in the grid, x and z stay -1 and are passed to
                // Explode unchanged.
                FindYourself(out int x, out int z);
                BlowNearbyFigures(x,z);
                Execute(DeactivateStatus.killedByGrenade);
            }
        }
        return false;
    }

    public override void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Projectile"))
        {
            if (barrelIndex == 1)
            {
                FindYourself(out int x, out int z);
                BlowNearbyFigures(x, z);
            }
            Execute(DeactivateStatus.killedByGrenade);
        }
    }

    /// <summary>
    /// Scans 8 columns by 23 rows of ENEMY_FIGURES, which is indexed [column, row]. If the barrel
    /// appears more than once, the last match in scan order wins.
    /// </summary>
    private void FindYourself(out int x, out int z)
    {
        x = -1;
        z = -1;
        for (int i = 0; i < 23; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (simpleSpawner.ENEMY_FIGURES[j, i] == this)
                {
                    x = j;
                    z = i;
                }
            }
        }
    }

    private void BlowNearbyFigures(int x, int z)
    {
        grenadeExplode.Explode(x, z, simpleSpawner.ENEMY_FIGURES);
    }

}
