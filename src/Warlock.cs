using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The boss of the warlock province, spawned by BossSpamer every 25th line. It never moves: a hero
/// who comes next to it or just in front of it takes a heavy punch, and every few enemy turns it
/// casts its spell. The colour of its runes tells the spell (BOSS_INDEX): 0 summons black figures,
/// 1 barricades, 2 traps around it; 3, the purple one, summons nobody but locks one Tome slot. It
/// also swallows the bonuses lying around it.
/// </summary>
public class Warlock : EnemyFigure
{
    [Tooltip("Руны на балахоне, которые окрашиваются в цвет заклинания")]
    [SerializeField] private Renderer[] runes;

    private int bossIndex;
    private SimpleSpawner simpleSpawner;
    private BossSpamer bossSpamer;
    private AnimatedTextSimple animatedTextSimple;
    private string spellText;
    private LayerMask mask;
    private Absorber absorber;
    private PlayerHunter playerHunter;
    private Camera mainCam;

    private readonly int punchDamage = 15;
    /// <summary>
    /// The spell comes on every third activation, that is every third enemy turn.
    /// </summary>
    private readonly int spellPeriod = 3;
    private int turnsBeforeSpell = 3;
    /// <summary>
    /// How many figures, barricades or traps one spell brings.
    /// </summary>
    private readonly int summonLimit = 2;
    /// <summary>
    /// Time for the summoned to appear before the turn goes on.
    /// </summary>
    private readonly float spellTime = 1f;
    private List<Vector2Int> freeCages = new List<Vector2Int>();

    /// <summary>
    /// 3 is the purple warlock, whose fall frees one Tome slot (PlayerHunter).
    /// </summary>
    public int BOSS_INDEX { get { return bossIndex; } }

    /// <summary>
    /// Same as the base set-up, but the warlock keeps its own model, so no look is chosen.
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

        animator = GetComponentInChildren<Animator>();
        enemyAtack = enemyA;
        utils = uT;
        points = new List<Vector3>();
        playerTransform = pT;
        gameManager = gM;
        fractureRepository = frRep;
    }

    /// <summary>
    /// bI is the spell and mat the colour of its runes; text is announced with each spell.
    /// </summary>
    public void AdditionalInfo(int bI, Material mat, SimpleSpawner sS, BossSpamer bS, AnimatedTextSimple aTs, string text, LayerMask lM, Absorber aBs, PlayerHunter pH, Camera mC)
    {
        bossIndex = bI;
        foreach (Renderer rd in runes) { rd.material = mat; }
        simpleSpawner = sS;
        bossSpamer = bS;
        animatedTextSimple = aTs;
        spellText = text;
        mask = lM;
        absorber = aBs;
        playerHunter = pH;
        mainCam = mC;
    }

    /// <summary>
    /// Called on every enemy turn after the attacks. Control always goes back to BossSpamer.
    /// </summary>
    public void ActivateWarlock()
    {
        turnsBeforeSpell--;
        FindYourself(out int x, out int z);
        if (turnsBeforeSpell > 0 || x == -1)
        {
            bossSpamer.TakeBackControl();
            return;
        }
        turnsBeforeSpell = spellPeriod;

        if (animator != null) { animator.SetTrigger("Use"); }
        animatedTextSimple.DysplayPhrase(spellText, 1, AnStatus.inPoint);
        FindFreeCages(x, z);
        switch (bossIndex)
        {
            case 0:
                for (int i = 0; i < summonLimit && freeCages.Count > 0; i++)
                {
                    Vector2Int c = TakeFreeCage();
                    simpleSpawner.SimpleEnemySpawn(c.x, c.y, bossSpamer.GetFigure());
                }
                break;
            case 1:
                for (int i = 0; i < summonLimit && freeCages.Count > 0; i++)
                {
                    Vector2Int c = TakeFreeCage();
                    simpleSpawner.SimpleEnemySpawn(c.x, c.y, Figure.Barricade);
                }
                break;
            case 2:
                for (int i = 0; i < summonLimit && freeCages.Count > 0; i++)
                {
                    Vector2Int c = TakeFreeCage();
                    simpleSpawner.SetTraps(c.y, c.x, Random.Range(0, simpleSpawner.TRAP_VARIANT_COUNTS));
                }
                break;
            default:
                bossSpamer.SilenceOneWeapon();
                break;
        }
        Invoke("ReturnControl", spellTime);
    }

    private void ReturnControl()
    {
        bossSpamer.TakeBackControl();
    }

    /// <summary>
    /// Called by EnemyAtack when the hero stands beside the warlock or just in front of it. The
    /// punch is not a flying attack, so it is not counted among the enemy's attacks.
    /// </summary>
    public void AttackHero()
    {
        if (animator != null) { animator.SetTrigger("Use"); }
        playerHunter.CreateFloatingScore(-punchDamage, mainCam.WorldToScreenPoint(playerTransform.position));
        playerHunter.HurtAnmation();
        Observer.OnRecieveAttack(-punchDamage);
    }

    /// <summary>
    /// Returns (-1, -1) if the warlock is not in the grid.
    /// </summary>
    private void FindYourself(out int x, out int z)
    {
        x = -1;
        z = -1;
        for (int i = 0; i < simpleSpawner.FIELD_LENGTH; i++)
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

    /// <summary>
    /// The cages around the warlock with no figure on them. Row 0, the hero's row, is left out.
    /// A bonus lying on any cage around is swallowed first.
    /// </summary>
    private void FindFreeCages(int x, int z)
    {
        freeCages.Clear();
        for (int i = z - 1; i <= z + 1; i++)
        {
            for (int j = x - 1; j <= x + 1; j++)
            {
                if (i < 1 || i >= simpleSpawner.FIELD_LENGTH || j < 0 || j > 7 || (i == z && j == x)) continue;
                SwallowBonus(j, i);
                if (simpleSpawner.ENEMY_FIGURES[j, i] == null)
                {
                    freeCages.Add(new Vector2Int(j, i));
                }
            }
        }
    }

    private Vector2Int TakeFreeCage()
    {
        int n = Random.Range(0, freeCages.Count);
        Vector2Int c = freeCages[n];
        freeCages.RemoveAt(n);
        return c;
    }

    /// <summary>
    /// Looks down on the cage (column j, row i: x = -3 + 1.1j, z = 1.1i) for a bonus.
    /// </summary>
    private void SwallowBonus(int j, int i)
    {
        Vector3 above = new Vector3(-3 + j * 1.1f, 4f, i * 1.1f);
        if (Physics.Raycast(above, Vector3.down, out RaycastHit hit, 4f, mask) && hit.collider.CompareTag("PowerUp"))
        {
            absorber.AbsorbPowerUp(hit.collider.gameObject, transform, AbsorberType.warlock);
        }
    }
}
