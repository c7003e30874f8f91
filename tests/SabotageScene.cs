using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// Scenes 8 (sabotage) and 9 (hunt) as their scene files build them: the kept objects, then the
/// deck that carries the mode's spawner, layouts, turns, attack check, goals and texts, with the
/// hero under it. The hunt deck is the sabotage deck with the stealth scripts in place of the
/// sabotage ones, plus the patrols and the alarm.
/// </summary>
public class SabotageScene
{
    public GameObject deck;
    public SimpleSpawner spawner;
    public SabotageTargetController targets;
    public SabotagePlayer player;
    public GameObject endGameBlock;

    public static SabotageScene Build(bool hunt)
    {
        KeptObjects.Build();
        Host.StartScene(hunt ? 9 : 8);
        SabotageScene s = new SabotageScene();

        GameObject[] cages = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            int color = i;
            cages[i] = Host.Asset("Cage" + i, go =>
            {
                go.AddComponent<MeshRenderer>();
                go.AddComponent<Outline>();
                go.AddComponent<Cage>().Set("meshRenderer", go.GetComponent<MeshRenderer>()).Set("colorPrefabIndex", color).Fill();
            });
        }
        GameObject enemy = Host.Asset("Enemy", go =>
        {
            go.tag = "Enemy";
            go.AddComponent<Collider>();
            go.AddComponent<EnemyLookOneSet>().Set("figures", Models(go));
            go.AddComponent<BacklightController>().Fill(2);
            go.AddComponent<EnemyFigure>().Fill();
        });
        GameObject symbol = Host.Asset("Symbol", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<TMP_Text>();
            go.AddComponent<SymbolAnimated>();
        });

        GameObject canvas = new GameObject("Canvas");
        AnimatedTextSimple animatedText = SceneKit.Make<AnimatedTextSimple>("AnimatedText", canvas.transform)
            .Set("prefabSymbol", new[] { symbol, symbol }).Set("transformCanvas", canvas.transform);
        s.endGameBlock = new GameObject("EndGameBlock");
        s.endGameBlock.transform.SetParent(canvas.transform);
        s.endGameBlock.SetActive(false);

        FractureRepository fractures = SceneKit.Make<FractureRepository>("FractureRepository")
            .Set("prefabFracturedElephant", Host.Asset("Fractured", go => go.AddComponent<ExplosionFactory>().Fill(2)));

        s.deck = new GameObject("Deck");
        s.deck.SetActive(false);
        Type Mode(Type sabotage, Type stealth) => hunt ? stealth : sabotage;
        T Add<T>(Type type) where T : Component => (T)s.deck.AddComponent(type);

        GameObject hero = new GameObject("Hero");
        hero.transform.SetParent(s.deck.transform);
        hero.AddComponent<Collider>();
        hero.AddComponent<PlayersLook>().Set("figures_0_classic", Models(hero)).Fill(6);
        s.player = (SabotagePlayer)hero.AddComponent(Mode(typeof(SabotagePlayer), typeof(StealthPlayer)));
        s.player.Set("deck", s.deck).Fill();
        PlayerHunter hunter = (PlayerHunter)hero.AddComponent(Mode(typeof(SabotagePlayerHunter), typeof(StealthPlayerHunter)));
        hunter.Set("deck", s.deck).Fill();

        s.deck.AddComponent(Mode(typeof(SabotageRepository), typeof(StealthRepository)));
        s.spawner = Add<SimpleSpawner>(Mode(typeof(SabotageSpamer), typeof(StealthSpamer)));
        s.spawner.Set("cagesPrefab", cages).Set("prefabEnemy", enemy).Set("playerGo", hero).Set("fractureRepository", fractures);
        Add<SabotageGameManager>(Mode(typeof(SabotageGameManager), typeof(StealthGamemanager))).Set("sabotagePlayer", s.player);
        s.targets = Add<SabotageTargetController>(Mode(typeof(SabotageTargetController), typeof(StealthTargetController)));
        s.targets.Set("sabotagePlayer", s.player).Set("endGameBlock", s.endGameBlock);
        if (!hunt) s.targets.Set("sabotagePlayerHunter", hunter);
        s.deck.AddComponent<SabotageSearching>();
        s.deck.AddComponent<SabotageEnemyAttack>();
        Add<Reflector>(Mode(typeof(SabotageReflector), typeof(StealthReflector))).Set("animatedTextSimple", animatedText).Fill();
        s.deck.AddComponent<OutlineController>();
        s.deck.AddComponent<Utils>();
        s.deck.AddComponent<SetsVault>();
        s.deck.AddComponent<CameraMoverSimple>().Fill();
        s.deck.AddComponent<ParticleController>()
            .Set("prefabEndTurn", Host.Asset("EndTurn", go => go.AddComponent<DeactivateEmitter>().Fill(1))).Fill(2);
        s.deck.AddComponent<ImplicationsForAnimation>();
        s.deck.AddComponent<FigureBattleIndicator>().Fill(7);
        if (hunt)
        {
            s.deck.AddComponent<PatrolPathfinding>();
            s.deck.AddComponent<StealthAlarm>().Set("stealthPlayer", s.player);
        }
        s.deck.SetActive(true);
        return s;
    }

    /// <summary>The six piece models (bishop, knight, rook, king, queen, pawn), each with its animator.</summary>
    static GameObject[] Models(GameObject owner) => Enumerable.Range(0, 6).Select(i =>
    {
        GameObject model = new GameObject("Model" + i);
        model.transform.SetParent(owner.transform, false);
        model.SetActive(false);
        model.AddComponent<Animator>();
        return model;
    }).ToArray();

    // ---------- what the player sees and does ----------

    public EnemyFigure[,] Enemies => spawner.ENEMY_FIGURES;
    public Vector2Int HeroSquare => new Vector2Int(player.ZPOS, player.XPOS);
    public bool Ended => targets.COINS_ADDED;
    readonly HashSet<EnemyFigure> touching = new HashSet<EnemyFigure>();

    /// <summary>The pieces on the board and their squares.</summary>
    public Dictionary<EnemyFigure, Vector2Int> Pieces()
    {
        Dictionary<EnemyFigure, Vector2Int> pieces = new Dictionary<EnemyFigure, Vector2Int>();
        for (int i = 0; i < 10; i++)
            for (int j = 0; j < 10; j++)
                if (Enemies[i, j] != null) pieces[Enemies[i, j]] = new Vector2Int(i, j);
        return pieces;
    }

    /// <summary>One frame, then what the physics reports: a piece that meets the hero enters its trigger.</summary>
    public void Frame()
    {
        Host.Frame();
        foreach (EnemyFigure e in deck.GetComponentsInChildren<EnemyFigure>())
        {
            bool close = (e.transform.position - player.transform.position).magnitude < 0.6f;
            if (!close) touching.Remove(e);
            else if (touching.Add(e)) Host.Send(player.gameObject, "OnTriggerEnter", e.gameObject);
        }
    }

    /// <summary>Runs frames for the given seconds.</summary>
    public void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f) Frame();
    }

    /// <summary>The board squares (row, column) lit as the hero's moves.</summary>
    public Vector2Int[] LitSquares()
    {
        Cage[,] cages = spawner.CAGES;
        return Enumerable.Range(0, 100).Select(i => new Vector2Int(i / 10, i % 10))
            .Where(v => cages[v.x, v.y].Get<bool>("blinkingGoes")).ToArray();
    }

    /// <summary>Runs frames until the hero's moves are lit or the level has ended.</summary>
    public Vector2Int[] WaitForTurn()
    {
        for (int i = 0; i < 500 && (i == 0 || !Ended && LitSquares().Length == 0); i++) Frame();
        return LitSquares();
    }

    /// <summary>Clicks the square's cage and runs frames until the hero has landed.</summary>
    public void MoveTo(Vector2Int square)
    {
        Host.Send(spawner.CAGES[square.x, square.y].gameObject, "OnMouseDown");
        if (!player.MOVING) throw new InvalidOperationException(square + " is not a move");
        for (int i = 0; i < 200 && player.MOVING; i++) Frame();
    }

    static readonly (int, int)[] knight = { (1, 2), (2, 1), (2, -1), (1, -2), (-1, -2), (-2, -1), (-2, 1), (-1, 2) };
    static readonly (int, int)[] straight = { (1, 0), (-1, 0), (0, 1), (0, -1) }, diagonal = { (1, 1), (1, -1), (-1, 1), (-1, -1) };

    /// <summary>Where the piece goes from q by chess rules: a line ends at the first piece, which it may take.</summary>
    IEnumerable<Vector2Int> Reach(Figure f, Vector2Int q)
    {
        (int, int)[] ways = f == Figure.Knight ? knight : f == Figure.Rook ? straight : f == Figure.Bishop ? diagonal : straight.Concat(diagonal).ToArray();
        foreach ((int dx, int dy) in ways)
            for (int x = q.x + dx, y = q.y + dy; x >= 0 && x < 10 && y >= 0 && y < 10; x += dx, y += dy)
            {
                yield return new Vector2Int(x, y);
                if (f == Figure.Knight || Enemies[x, y] != null) break;
            }
    }

    /// <summary>
    /// Whether no piece would strike the hero on the square once it stands there, asked of the
    /// mode's attack rules with the piece taken there lifted off the board for the question.
    /// </summary>
    public bool Safe(Vector2Int q)
    {
        EnemyAtack attack = deck.GetComponent<EnemyAtack>();
        EnemyFigure taken = Enemies[q.x, q.y];
        Enemies[q.x, q.y] = null;
        bool safe = true;
        for (int i = 0; i < 10; i++)
            for (int j = 0; j < 10; j++)
                if (Enemies[i, j] != null && attack.CanAtackPlayer(Enemies[i, j].FIGURE, new Vector2(i, j), new Vector2(q.x, q.y))) safe = false;
        Enemies[q.x, q.y] = taken;
        return safe;
    }

    /// <summary>The hero's next move toward a piece the goal names, or else to a free safe square.</summary>
    public Vector2Int NextMove(Func<EnemyFigure, bool> goal) =>
        Plan(goal) ?? LitSquares().First(q => Enemies[q.x, q.y] == null && Safe(q));

    /// <summary>The first move of the shortest way over safe squares to a piece the goal names, or null.</summary>
    public Vector2Int? Plan(Func<EnemyFigure, bool> goal)
    {
        Dictionary<Vector2Int, Vector2Int> from = new Dictionary<Vector2Int, Vector2Int> { [HeroSquare] = HeroSquare };
        Queue<Vector2Int> queue = new Queue<Vector2Int>(new[] { HeroSquare });
        while (queue.Count > 0)
        {
            Vector2Int q = queue.Dequeue();
            foreach (Vector2Int n in Reach(player.FIGURE, q))
            {
                if (from.ContainsKey(n) || !Safe(n)) continue;
                from[n] = q;
                if (Enemies[n.x, n.y] == null) queue.Enqueue(n);
                else if (goal(Enemies[n.x, n.y]))
                {
                    Vector2Int step = n;
                    while (from[step] != HeroSquare) step = from[step];
                    return step;
                }
            }
        }
        return null;
    }
}
