/*
 * Builds the sabotage-mode board and fills it. Awake caches sibling components. Start lays out a
 * 10 by 10 grid of alternating cage prefabs and spawns one enemy for each entry of a configuration
 * from SabotageRepository, counting each into SabotageTargetController. It then picks a random
 * enemy square for the first camera view. Only after that does it run the Reflector and
 * SabotageGameManager delayed starts, so both see a filled board.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using TMPro;

public class SabotageSpamer : SimpleSpawner
{
    private SabotageRepository sabotageRepository;
    private SabotageGameManager sabotageGameManager;
    private SabotageTargetController sabotageTargetController;

    public override void Awake()
    {
        sabotageRepository = GetComponent<SabotageRepository>();
        sabotageTargetController = GetComponent<SabotageTargetController>();
        transformDeck = GetComponent<Transform>();
        sabotageGameManager = GetComponent<SabotageGameManager>();
        outlineController = GetComponent<OutlineController>();
        reflector = GetComponent<Reflector>();
        enemyAtack = GetComponent<EnemyAtack>();
        utils = GetComponent<Utils>();
        setsVault = GetComponent<SetsVault>();
        cameraMoverSimple = GetComponent<CameraMoverSimple>();
    }

    public override void Start()
    {
        // playerGo must be assigned before Start runs, because its transform is handed to every
        // spawned enemy.
        playerTransform = playerGo.transform;
        particleController = GetComponent<ParticleController>();

        cagesScrips = new Cage[10, 10]; //It's a "whole" game field
        enemyFigures = new EnemyFigure[10, 10]; //It's a "whole" game field
        float dx = 0f;
        float dz = 0f;
        int changer = 0;

        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                // dx grows by 0.1 per column and dz by 0.1 per row, so column j sits at world x =
                // 1.1 * j - 4 and row i at z = 1.1 * i, a spacing of 1.1.
                GameObject cageGo = Instantiate(cagesPrefab[changer % 2], new Vector3(j + dx - 4, 1.49f, i + dz),
                    Quaternion.identity);

                changer++;
                dx += 0.1f;

                cageGo.transform.SetParent(transformDeck);
                cagesScrips[i, j] = cageGo.GetComponent<Cage>();
                cagesScrips[i, j].DelayedStart(sabotageGameManager, this, sabotageTargetController);
            }

            // The extra increment per row shifts the prefab choice; with ten columns alone, every
            // row would start on the same prefab. Row 1, column 0 gets changer 11, which selects
            // prefab 1.
            changer++;
            dx = 0;
            dz += 0.1f;
        }

        Figure mainFigure;
        Vector2 mainCoord;

        Dictionary<Vector2Int, Figure> piecesConfiguration = sabotageRepository.VARIANT(out mainFigure, out mainCoord);
        List<Vector2Int> avaiableStartingPoints = new List<Vector2Int>();

        foreach (var pair in piecesConfiguration)
        {
            Vector2 coordinates = pair.Key;
            Figure figure = pair.Value;
            SimpleEnemySpawn(coordinates, figure);
            sabotageTargetController.ChangeEnemies(1);
            avaiableStartingPoints.Add(pair.Key);
        }

        // Random.Range with int bounds excludes the upper bound, so any spawned piece can be
        // chosen; the configuration must contain at least one piece.
        int sizeIndex = Random.Range(0, avaiableStartingPoints.Count);
        cameraMoverSimple.SetFirstCamera(avaiableStartingPoints[sizeIndex]);
        sabotageTargetController.ENEMIES_MAX = piecesConfiguration.Count;



        reflector.DelayedStart();
        sabotageGameManager.DelayedStart(mainFigure, mainCoord);
    }

    private void SimpleEnemySpawn(Vector2 pos, Figure fgr)
    {
        // Uses the same 1.1 spacing as the cages, with the key's x as row and y as column.
        GameObject enemy = Instantiate(prefabEnemy, new Vector3((pos.y * 1.1f - 4f), 1.6f, pos.x * 1.1f),
            Quaternion.identity);
        EnemyFigure tempScript = enemy.GetComponent<EnemyFigure>();
        if (setsVault.NEED_BACKLIGHT)
            enemy.GetComponent<BacklightController>().Activate();

        enemyFigures[(int)pos.x, (int)pos.y] = tempScript;
        tempScript.HideZ();
        tempScript.FigureCombat();
        tempScript.DelayedStart(fgr, enemyAtack, utils, playerTransform, sabotageGameManager, fractureRepository,
            outlineController, particleController);
        enemy.transform.SetParent(transformDeck);
    }

    /// <summary>
    /// Overridden with an empty body, so calls to it do nothing in this mode.
    /// </summary>
    public override void InterActWithColliders(bool enableCollider) { }
}
