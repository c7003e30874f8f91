using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The battle (BattleScene) with what the spells' own objects carry in the scene file and the
/// battle builder leaves bare: the purify wall and the Moses wall with their sweeps, the vampirism
/// vignette with its mover, the curse sword, the ball lightning and the ray spheres as projectiles
/// (the spheres ride on their rays), the ball's invisible side walls. Play also does the engine's
/// trigger physics between the spells' bodies (rockets, meteors, sword, white towers, ball, purify
/// wall, ray spheres) and the objects on the board: box colliders of the objects' scale, with
/// cages and traps lying flat.
/// </summary>
public class SpellScene
{
    public BattleScene b;
    public PlayerWeapon weapon => b.weapon;
    public GameManager manager => b.manager;
    public SimpleSpawner spawner => b.spawner;
    public EnemyFigure[,] board => b.spawner.ENEMY_FIGURES;
    public T Controller<T>() where T : Component => b.controllers.GetComponent<T>();
    /// <summary>The Tome's purify slot, which the battle builder leaves out.</summary>
    public PurifyWeaponButton purifyButton;

    /// <summary>
    /// A level 0 battle in ease mode (no enchanter shelling the hero) with the Tome's six slots
    /// (Armory level 3), in the given figure set. Set 8 changes no spell. Modifiers the map would set
    /// go after KeptObjects.Build() and before Start.
    /// </summary>
    public static SpellScene Start(int figureSet = 8, int seed = 22)
    {
        if (Store.instanse == null) KeptObjects.Build();
        Store.FIGURE_SET_INDEX = figureSet;
        Store.TEMPLES[7] = 3;
        UnityEngine.Random.InitState(seed);
        SpellScene sc = new SpellScene { b = BattleScene.Start(level: 0, ease: true) };
        sc.Dress();
        return sc;
    }

    void Dress()
    {
        purifyButton = SceneKit.Make<PurifyWeaponButton>("PurifyButton", b.canvas.transform).Set("number", 6)
            .Set("playerWeapon", b.weapon).Set("hintType", HintType.weapon).Set("sturmWeaponHint", b.weaponHint);
        purifyButton.gameObject.AddComponent<UnityEngine.UI.Image>();

        // Arrows and stars are small bodies.
        b.weapon.Get<GameObject>("prefabRocket").transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        Controller<MeteorStorm>().Get<GameObject>("prefabMetheor").transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);

        GameObject purify = b.weapon.Get<GameObject>("purifyGo");
        purify.AddComponent<Purify>().Set("simpleSpawner", b.spawner);
        purify.AddComponent<Collider>();
        purify.transform.localScale = new Vector3(9f, 2f, 0.5f);

        GameObject moses = Controller<MosesController>().Get<GameObject>("mosesWall");
        moses.SetActive(false);
        moses.AddComponent<Moses>();

        b.vampirism.Get<GameObject>("vampirism_PP_Carrier").AddComponent<VolumeMover>().Fill();

        b.curseSword.tag = "Projectile";
        b.curseSword.AddComponent<Collider>();

        GameObject ball = b.ballLightning.transform.Find("Ball").gameObject;
        ball.tag = "Projectile";
        Transform walls = b.ballLightning.transform.Find("InvisibleWalls");
        foreach (float x in new[] { -4.2f, 5.96f })
        {
            GameObject wall = new GameObject("Wall");
            wall.tag = "Invisible";
            wall.transform.SetParent(walls, false);
            wall.transform.position = new Vector3(x, 2.5f, 12f);
            wall.transform.localScale = new Vector3(0.2f, 6f, 30f);
            wall.AddComponent<Collider>();
        }

        RaysController rays = Controller<RaysController>();
        RayRotation[] rotations = rays.Get<RayRotation[]>("rayRotations");
        RayOfHopeSphere[] spheres = rays.Get<RayOfHopeSphere[]>("rayOfHopeSpheres");
        // The left ray sweeps the left half, the right one the right half; the spheres sit at their
        // tips, at the pieces' height.
        Vector2[] limits = { new Vector2(-60, -15), new Vector2(15, 60) };
        for (int i = 0; i < 2; i++)
        {
            rotations[i].Set("angleLimits", limits[i]).Set("possibleTimeToOvercome", new Vector2(1, 2));
            spheres[i].tag = "Projectile";
            spheres[i].gameObject.AddComponent<Collider>();
            spheres[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            spheres[i].Set("nativeLocalPosition", new Vector3(0, -0.8f, 0.8f));
            spheres[i].transform.SetParent(rotations[i].transform, false);
            spheres[i].transform.localPosition = new Vector3(0, -0.8f, 0.8f);
            spheres[i].gameObject.SetActive(true);
        }
    }

    /// <summary>Runs to the hero's first turn, making the hero a knight before it (he stands on column 2 of row 0).</summary>
    public void Begin(Figure figure = Figure.Knight)
    {
        Play(0.1f);
        b.player.FIGURE = figure;
        Play(2.9f);
    }

    /// <summary>Clicks a blinking cage and runs until the hero has landed on it.</summary>
    public void Land(int x, int z)
    {
        Host.Send(b.spawner.CAGES[x, z].gameObject, "OnMouseDown");
        while (b.player.MOVING) Play(0.02f);
    }

    // ---------- casting ----------

    /// <summary>The spell goes into the Tome's first free slot (as a picked bonus does); returns the slot.</summary>
    public int Give(WeaponType spell)
    {
        b.bandolier.TryAddWeaponToBandolier(spell);
        for (int i = 5; i >= 0; i--)
            if (b.bandolier[i] == spell) return i;
        throw new InvalidOperationException("the Tome is full");
    }

    /// <summary>Puts the spell in the Tome and clicks its slot's button.</summary>
    public void Cast(WeaponType spell) => Host.Send(b.weaponButtons[Give(spell)].gameObject, "OnPointerClick");

    public void Play(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f; t += 0.02f)
        {
            b.Play(0.02f);
            Contacts();
        }
    }

    /// <summary>
    /// Runs until the hero has the move again (the reachable cages blink and he may cast), at most
    /// the given seconds; returns whether he got it.
    /// </summary>
    public bool UntilHeroMove(float limit = 15f)
    {
        float start = Host.Time;
        while (!(b.manager.IS_BLINKING && b.manager.CAN_ATACK) && Host.Time - start < limit) Play(0.02f);
        return b.manager.IS_BLINKING && b.manager.CAN_ATACK;
    }

    public List<EnemyFigure> Figures() => board.Cast<EnemyFigure>().Where(f => f != null).ToList();

    /// <summary>A piece made by the spawner's own method on an empty cell (after Start has run).</summary>
    public EnemyFigure Put(int x, int z, Figure figure)
    {
        if (board[x, z] != null) throw new InvalidOperationException($"cell {x},{z} is taken");
        b.spawner.SimpleEnemySpawn(x, z, figure);
        return board[x, z];
    }

    /// <summary>A bonus of the type on a cell, as the spawner's assistants lay one.</summary>
    public PowerUp Bonus(int x, int z, WeaponType type)
    {
        GameObject go = UnityEngine.Object.Instantiate(b.bonusPrefab, new Vector3(-3f + x * 1.1f, 2f, z * 1.1f), Quaternion.identity);
        go.GetComponent<PowerUp>().SetType(Store.instanse.DICT_DEFS[type]);
        go.transform.SetParent(b.deck.transform);
        b.spawner.AddBonusOrTrap(go);
        return go.GetComponent<PowerUp>();
    }

    /// <summary>The traps on the deck.</summary>
    public List<TrapEffectManager> Traps() => b.deck.GetComponentsInChildren<TrapEffectManager>().ToList();

    // ---------- trigger physics of the spells' bodies ----------

    static bool IsBody(Collider c) => c.GetComponent<Rocket>() != null || c.GetComponent<Meteor>() != null || c.GetComponent<CurseSword>() != null
        || c.GetComponent<WhiteTower>() != null || c.GetComponent<BallLightning>() != null || c.GetComponent<Purify>() != null || c.GetComponent<RayOfHopeSphere>() != null;
    static readonly string[] flat = { "Cage", "TrapFlith", "TrapEnergy", "TrapSpike" };
    readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

    static Vector3 Size(Collider c)
    {
        Vector3 size = c.transform.localScale;
        for (Transform t = c.transform.parent; t != null; t = t.parent) size = new Vector3(size.x * t.localScale.x, size.y * t.localScale.y, size.z * t.localScale.z);
        if (flat.Contains(c.tag)) size.y = 0.1f;
        // A piece stands on about half its cell.
        if (c.CompareTag("Enemy")) size = new Vector3(size.x * 0.6f, size.y, size.z * 0.6f);
        return size;
    }

    static bool Overlap(Collider a, Collider c)
    {
        Vector3 d = a.transform.position - c.transform.position, s = (Size(a) + Size(c)) / 2;
        return Math.Abs(d.x) < Math.Abs(s.x) && Math.Abs(d.y) < Math.Abs(s.y) && Math.Abs(d.z) < Math.Abs(s.z);
    }

    void Contacts()
    {
        List<Collider> all = b.deck.GetComponentsInChildren<Collider>().Concat(b.controllers.GetComponentsInChildren<Collider>())
            .Where(c => c.enabled && c.gameObject != b.hero).ToList();
        List<Collider> bodies = all.Where(IsBody).ToList();
        List<Collider> others = all.Except(bodies).ToList();
        touching.RemoveWhere(p => !p.Item1 || !p.Item2 || !p.Item1.gameObject.activeInHierarchy || !p.Item2.gameObject.activeInHierarchy || !Overlap(p.Item1, p.Item2));
        foreach (Collider body in bodies)
            foreach (Collider other in others)
            {
                if (!body || !other || !body.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy) continue;
                if (!Overlap(body, other) || !touching.Add((body, other))) continue;
                Host.Send(other.gameObject, "OnTriggerEnter", body.gameObject);
                if (body && other) Host.Send(body.gameObject, "OnTriggerEnter", other.gameObject);
            }
    }
}
