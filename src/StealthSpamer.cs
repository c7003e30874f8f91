/*
 * Builds the 10 by 10 stealth board, spawns the enemies that StealthRepository describes, and
 * makes the board harder during play. Start lays out the cells, turns each repository entry into a
 * figure and counts kings as targets for StealthTargetController. It then starts the reflector and
 * the game manager. Each spawned figure is kept in enemyFigures by row and column, patrolling
 * figures are also kept in enemyFiguresMobile, and pawns wait in the sleepingPawns queue.
 * TransformatePawn replaces the oldest waiting pawn with another figure, and once no pawns remain
 * it sets a non-king static figure patrolling instead.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using static ChessClansKeeper;

public class StealthSpamer : SabotageSpamer
{
    private StealthRepository stealthRepository;
    private StealthTargetController stealthTargetController;
    private StealthGamemanager stealthGamemanager;
    private EnemyFigure[,] enemyFiguresMobile;
    private List<Vector2> sleepingPawns;
    private List<Vector2> readyForPatrol;
    private Figure tempF;
    private Vector2 tempV;
    /// <summary>
    /// Replaced in Start by the set that StealthRepository returns.
    /// </summary>
    private Figure[] pawnsHeirs = new Figure[] { Figure.Rook, Figure.Rook, Figure.Rook };
    private int kings = 0;
    override public void Awake()
    {
        // Inherited fields are filled here as well, so Start and the spawn methods can use them.
        stealthRepository = GetComponent<StealthRepository>();
        stealthTargetController = GetComponent<StealthTargetController>();
        transformDeck = GetComponent<Transform>();
        stealthGamemanager = GetComponent<StealthGamemanager>();
        particleController = GetComponent<ParticleController>();
        outlineController = GetComponent<OutlineController>();
        reflector = GetComponent<Reflector>();
        enemyAtack = GetComponent<EnemyAtack>();
        utils = GetComponent<Utils>();
        sleepingPawns = new List<Vector2>();
        readyForPatrol = new List<Vector2>();
        setsVault = GetComponent<SetsVault>();
        cameraMoverSimple = GetComponent<CameraMoverSimple>();
    }
    public EnemyFigure[,] ENEMY_FIGURES_MOBILE
    {
        get
        {
            return enemyFiguresMobile;
        }
    }
    public override void Start()
    {
        playerTransform = playerGo.transform;
        particleController = GetComponent<ParticleController>();
        cagesScrips = new Cage[10, 10];
        enemyFigures = new EnemyFigure[10, 10];
        enemyFiguresMobile = new EnemyFigure[10, 10];
        // построение поля клеток
        float xOffset = 0, zOffset = 0;
        int i = 0;
        for (int row = 0; row < 10; row++)
        {
            for (int column = 0; column < 10; column++)
            {
                // A cell's position works out to column × 1.1 − 4 for x and row × 1.1 for z, the
                // same spacing SimpleEnemySpawn uses; row 2, column 3 sits at x = -0.7, z = 2.2.
                GameObject field = Instantiate(cagesPrefab[i % 2], new Vector3((float)column + xOffset - 4, 1.49f, (float)row + zOffset), Quaternion.identity);
                i++;
                xOffset += .1f;
                field.transform.SetParent(transformDeck);
                cagesScrips[row, column] = field.GetComponent<Cage>();
                cagesScrips[row, column].DelayedStart(stealthGamemanager, this,stealthTargetController);
            }
            // The extra step per row shifts the prefab alternation, so with ten cells per row each
            // row starts on the other prefab, which gives a checkerboard.
            i++;
            xOffset = 0;
            zOffset += .1f;
        }
        // нахождение координат всех причастных фигур
        Figure playerFigure;
        Vector2 pos;
        bool isMobile;

        // The repository supplies the enemy layout keyed by position, the player's figure and
        // position, and the set of pawn replacements.
        var myDic = stealthRepository.VARIANT(out playerFigure, out pos, out pawnsHeirs);
        var keys = new List<Vector2Int>();
        foreach (var pair in myDic)
        {
            Vector2 enemyPos = pair.Key;
            Figure fig = Transfomate(pair.Value, out isMobile);
            SimpleEnemySpawn(enemyPos, fig, isMobile);
            keys.Add(pair.Key);
        }
        // The camera starts on a randomly chosen enemy position.
        int n = Random.Range(0, keys.Count);
        cameraMoverSimple.SetFirstCamera(keys[n]);
        // Set after the loop, because Transfomate counts the kings as it converts the entries.
        stealthTargetController.ENEMIES_MAX = kings;
        reflector.DelayedStart();
        stealthGamemanager.DelayedStart(playerFigure, pos);
    }
    private void AddAnotherOneKing()
    {
        kings++;
        stealthTargetController.ChangeEnemies(1);
    }
    /// <summary>
    /// Maps a hunted figure to its piece type and whether it patrols; converting a King also counts
    /// it as a target, and any unlisted value becomes a static pawn.
    /// </summary>
    private Figure Transfomate(HuntedFigure hf, out bool mobile)
    {
        switch (hf)
        {
            case HuntedFigure.King:
                mobile = false;
                AddAnotherOneKing();
                return Figure.King;
            case HuntedFigure.Pawn:
                mobile = false;
                return Figure.Pawn;
            case HuntedFigure.KnightStatic:
                mobile = false;
                return Figure.Knight;
            case HuntedFigure.KnightPatrol:
                mobile = true;
                return Figure.Knight;
            case HuntedFigure.RookStatic:
                mobile = false;
                return Figure.Rook;
            case HuntedFigure.RookPatrol:
                mobile = true;
                return Figure.Rook;
            case HuntedFigure.BishopStatic:
                mobile = false;
                return Figure.Bishop;
            case HuntedFigure.BishopPatrol:
                mobile = true;
                return Figure.Bishop;
            case HuntedFigure.QweenStatic:
                mobile = false;
                return Figure.Qween;
            case HuntedFigure.QweenPatrol:
                mobile = true;
                return Figure.Qween;
            default:
                mobile = false;
                return Figure.Pawn;
        }
    }
    public void SimpleEnemySpawn(Vector2 pos, Figure fgr, bool mobile = false)
    {
        // The vector's x is the board row and its y the column, so the world position takes y for
        // x and x for z.
        GameObject enemy = Instantiate(prefabEnemy, new Vector3(pos.y*1.1f - 4, 1.6f, pos.x*1.1f), Quaternion.identity);
        EnemyFigure ef = enemy.GetComponent<EnemyFigure>();
        enemyFigures[(int)pos.x, (int)pos.y] = ef;
        if(setsVault.NEED_BACKLIGHT){
            enemy.GetComponent<BacklightController>().Activate();
        }
        // Patrolling figures are also recorded in the mobile grid and labelled Patrol in red; the
        // others get HideZ.
        if (mobile)
        {
            enemyFiguresMobile[(int)pos.x, (int)pos.y] = ef;
            ef.UpdateTextIndicator("Patrol", Color.red);
        }
        else
        {
            ef.HideZ();
        }
        ef.FigureCombat();
        // Every spawned pawn joins the end of the queue, including a pawn picked as a replacement.
        if (fgr == Figure.Pawn)
        {
            sleepingPawns.Add(pos);
        }

        ef.DelayedStart(fgr, enemyAtack, utils, playerTransform, stealthGamemanager, fractureRepository, outlineController, particleController);
        enemy.transform.SetParent(transformDeck);
    }
    /// <summary>
    /// Works through the queue from the front, dropping entries whose cell no longer holds a
    /// figure, until one pawn is replaced in the same cell by a random static figure from the
    /// replacement set. If the queue is empty, it falls back to NewFigureOnPantrol.
    /// </summary>
    public void TransformatePawn()
    {
        bool success = false;
        do
        {
            if (sleepingPawns.Count == 0)
            {
                NewFigureOnPantrol();
                return;
            }
            if (enemyFigures[(int)sleepingPawns[0].x, (int)sleepingPawns[0].y] != null)
            {
                enemyFigures[(int)sleepingPawns[0].x, (int)sleepingPawns[0].y].Execute(DeactivateStatus.disappear);
                // Сделать новую неподвижную фигуру
                Figure fact = pawnsHeirs[Random.Range(0, pawnsHeirs.Length)];
                SimpleEnemySpawn(sleepingPawns[0], fact);
                success = true;
            }
            sleepingPawns.RemoveAt(0);
        }
        while (!success);
    }
    private void NewFigureOnPantrol()
    {
        readyForPatrol.Clear();
        for (int row = 0; row < 10; row++)
        {
            for (int column = 0; column < 10; column++)
            {
                // Candidates are occupied cells whose figure is not yet patrolling and is not a
                // king.
                if(enemyFigures[row, column] != null && enemyFiguresMobile[row, column] == null && enemyFigures[row, column].FIGURE != Figure.King)
                {
                    readyForPatrol.Add(new Vector2(row, column));
                }
            }
        }
        // With no candidate nothing changes; otherwise the chosen figure is removed and respawned
        // as the same piece type with patrolling turned on.
        if (readyForPatrol.Count > 0)
        {
            int n = Random.Range(0, readyForPatrol.Count);
            tempV = readyForPatrol[n];
            tempF = enemyFigures[(int)tempV.x, (int)tempV.y].FIGURE;
            enemyFigures[(int)tempV.x, (int)tempV.y].Execute(DeactivateStatus.disappear);
            SimpleEnemySpawn(tempV, tempF, true);
        }
    }
    
}
