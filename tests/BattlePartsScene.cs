using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Parts of scene 1 that BattleScene leaves out, built on top of it as the scene file holds them:
/// the purify wall's script, the combo indicator's flight, the environment (sky, landscape, acid
/// rain). Also the trigger contacts between two moving objects that are not the hero (the purify
/// wall, a bolt, a brick), which the engine's physics would deliver.
/// </summary>
public static class BattleParts
{
    /// <summary>The purify wall (inactive until the spell) with its sweep script; it spans the board's width (see PlayWith).</summary>
    public static Purify PurifyWall(BattleScene s)
    {
        GameObject wall = s.weapon.Get<GameObject>("purifyGo");
        wall.AddComponent<Collider>();
        return wall.AddComponent<Purify>().Set("simpleSpawner", s.spawner);
    }

    /// <summary>The combo indicator's carrier with the mover that flies it in at the start.</summary>
    public static ComboOneTimeMover ComboMover(BattleScene s)
    {
        GameObject carrier = new GameObject("ComboCarrier");
        carrier.SetActive(false);
        carrier.transform.SetParent(s.canvas.transform, false);
        Transform start = new GameObject("ComboStart").transform, finish = new GameObject("ComboFinish").transform;
        start.position = new Vector3(-200, 500, 0);
        finish.position = new Vector3(200, 500, 0);
        ComboOneTimeMover mover = SceneKit.Make<ComboOneTimeMover>("ComboIndicatorMover", carrier.transform)
            .Set("startPoint", start).Set("finsihPoint", finish).Set("carrier", carrier).Fill();
        mover.Set("rectTransform", mover.gameObject.AddComponent<RectTransform>());
        carrier.SetActive(true);
        return mover;
    }

    /// <summary>The environment: skies (acid-rain ones apart), landscapes, the sun, the two rains.</summary>
    public static EnvironmentController Environment(BattleScene s)
    {
        if (!Camera.main.GetComponent<AudioSource>()) Camera.main.gameObject.AddComponent<AudioSource>();
        GameObject root = new GameObject("Environment");
        root.SetActive(false);
        EnvironmentController environment = root.AddComponent<EnvironmentController>()
            .Set("possibleLandscapePrefabs", new[] { Host.Asset("Landscape0"), Host.Asset("Landscape1"), Host.Asset("Landscape2") })
            .Set("playerHunter", s.hunter).Set("sunRotationsA", new Vector3[3]).Set("sunRotationsB", new Vector3[3]).Fill(3);
        environment.Get<GameObject>("orangeAcidRain").SetActive(false);
        environment.Get<GameObject>("redAcidRain").SetActive(false);
        root.SetActive(true);
        return environment;
    }

    /// <summary>
    /// What the obstacles' prefabs hold that BattleScene's stand-ins lack: the bolt wheel is an
    /// obstacle figure on the board, the mill has its turning curve, and a barrel shows only its
    /// own model, and its smoke and danger zone once armed.
    /// </summary>
    public static void ObstaclePrefabs(BattleScene s)
    {
        GameObject wheel = s.trapAssistants[2].GetComponent<TrapBoltSpamer>().Get<GameObject>("prefabWheelTrap");
        Barrel_Obstacle barrel = s.trapAssistants[2].Get<GameObject>("prefabBarrelObtacle").GetComponent<Barrel_Obstacle>();
        MillRotation mill = s.trapAssistants[2].Get<GameObject>("prefabMillingDisk").GetComponent<MillRotation>();
        Host.Asset("ObstacleParts", _ =>
        {
            if (!wheel.GetComponent<Obstacle>()) wheel.AddComponent<Obstacle>().Fill();
            foreach (string part in new[] { "smoke", "dangerZone" }) barrel.Get<GameObject>(part).SetActive(false);
            foreach (GameObject model in barrel.Get<GameObject[]>("barrelTypes")) model.SetActive(false);
            mill.Set("animationCurves", new[] { new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)) });
        });
    }

    /// <summary>
    /// Runs frames as s.Play does and also delivers OnTriggerEnter, once per pair, between each
    /// mover and every collider under the deck (but the source) whose centre comes within the half
    /// extents of the mover's centre (both ways), as the engine's physics does for moving triggers.
    /// </summary>
    public static void PlayWith(BattleScene s, float seconds, Vector3 halfExtents, GameObject source, params GameObject[] movers) =>
        PlayWith(s, seconds, halfExtents, source, () => movers);

    /// <summary>The same, with the movers found anew after each frame.</summary>
    public static void PlayWith(BattleScene s, float seconds, Vector3 halfExtents, GameObject source, Func<IEnumerable<GameObject>> movers)
    {
        HashSet<(GameObject, Collider)> met = new HashSet<(GameObject, Collider)>();
        for (float t = 0; t < seconds - 1e-4f; t += 0.02f)
        {
            s.Play(0.02f);
            foreach (GameObject mover in movers())
            {
                foreach (Collider c in s.deck.GetComponentsInChildren<Collider>())
                {
                    if (!mover || !mover.activeInHierarchy) break;
                    if (!c || !c.enabled || c.CompareTag("Cage") || c.gameObject == s.hero || c.gameObject == source || met.Contains((mover, c))) continue;
                    Vector3 d = c.transform.position - mover.transform.position;
                    if (Math.Abs(d.x) > halfExtents.x || Math.Abs(d.y) > halfExtents.y || Math.Abs(d.z) > halfExtents.z) continue;
                    met.Add((mover, c));
                    Host.Send(mover, "OnTriggerEnter", c.gameObject);
                    if (c && mover) Host.Send(c.gameObject, "OnTriggerEnter", mover);
                }
            }
        }
    }

    /// <summary>
    /// Seeds Random so that the draws the check makes come out as it wants, then seeds it again,
    /// so that the game's next draws are those: the roll of the dice a test needs.
    /// </summary>
    public static void Seed(Func<bool> draws)
    {
        int seed = 0;
        do UnityEngine.Random.InitState(++seed); while (!draws());
        UnityEngine.Random.InitState(seed);
    }

    /// <summary>Empties the board's cells of figures (a test's clean board).</summary>
    public static void ClearBoard(BattleScene s)
    {
        for (int x = 0; x < 8; x++)
            for (int z = 0; z < s.spawner.FIELD_LENGTH; z++)
                if (s.spawner.ENEMY_FIGURES[x, z] is EnemyFigure f && f)
                {
                    UnityEngine.Object.Destroy(f.gameObject);
                    s.spawner[x, z] = 0;
                }
    }

    /// <summary>A pillar of the type on the cell, as the spawner makes one instead of a figure when its roll comes up.</summary>
    public static BlessingAura Pillar(BattleScene s, int x, int z, PillarType type)
    {
        float[] limits = s.spawner.Get<BlessingController>("blessingController").Get<float[]>("currentLimiters");
        float low = type == PillarType.Sanctuary ? -1 : limits[(int)type - 1], high = limits[(int)type];
        Seed(() => UnityEngine.Random.Range(0f, 1f) is float roll && roll > low && roll <= high);
        return s.spawner.SimpleEnemySpawn(x, z, Figure.Pawn).GetComponent<Sanctuary>().BLESSING_AURA;
    }

    /// <summary>The hero hops sideways to the cell beside the pillar, into its aura (the aura reaches the cells around it).</summary>
    public static void HopBeside(BattleScene s, int x, BlessingAura aura)
    {
        Host.Send(s.spawner.CAGES[x, 0].gameObject, "OnMouseDown");
        s.Play(0.1f);
        Host.Send(s.hero, "OnTriggerEnter", aura.gameObject);
        s.Play(0.9f);
    }
}
