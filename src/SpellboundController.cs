/*
 * Sets and updates the reward the player gets for destroying each enemy figure kind. Each kind has
 * an 11-entry reward table and a kill counter in DIC_COUNTERS. When the SPELLBOUND mode is on,
 * Start sends the index-0 rewards to playerHunter; otherwise it sends the index-10 rewards. In the
 * mode, each EnemyKilledByPlayer event advances that kind's counter and sends the reward at the
 * new index. FillIndicator turns the same counter into up to five filled pips.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class SpellboundController : MonoBehaviour
{
    [SerializeField]
    private PlayerHunter playerHunter;
    [SerializeField]
    private GameManager gameManager;
    [SerializeField]
    private FigureBattleIndicatorSpellBound figureBattleIndicator;
    [SerializeField]
    private GameObject spellBoundsIndicator;
    readonly bool spellbound = true;
    /// <summary>
    /// Reward tables are indexed by kill count from 0 to 10, so each needs 11 entries, and kills
    /// past the tenth keep reading index 10.
    /// </summary>
    readonly int[] rewardForBishop = { 1, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3 };  // Reward
    readonly int[] rewardForKnight = { 1, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3 };
    readonly int[] rewardForRook = { 1, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3 };
    readonly int[] rewardForKing = { 1, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5 };
    readonly int[] rewardForQween = { 2, 2, 2, 4, 4, 6, 6, 8, 8, 10, 10 };
    readonly int[] rewardForPawn = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
    readonly int[] rewardForWarlock = { 1, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5 };
    readonly int[] rewardForHostage = new int[11];
    [SerializeField]
    private Image[] spellboundIndicatorImages;
    [SerializeField]
    private Sprite[] sprites;

    private Dictionary<Figure, int> DIC_COUNTERS;

    private void Start()
    {
        // Figure sets 20, 21 and 22 raise index 5 of the knight, rook or bishop table from 2 to 4;
        // index 5 is reached on the fifth kill. readonly only fixes the array reference, so its
        // elements can still change.
        if (Store.FIGURE_SET_INDEX == 20)
        {
            rewardForKnight[5] = 4;
        }
        else if (Store.FIGURE_SET_INDEX == 21)
        {
            rewardForRook[5] = 4;
        }
        else if (Store.FIGURE_SET_INDEX == 22)
        {
            rewardForBishop[5] = 4;
        }

        if (SturmModificator.SPELLBOUND)
        {
            // Kills are listened for only in SPELLBOUND mode, so otherwise the counters stay at 0
            // and the rewards keep the index-10 values set below.
            Observer.EnemyKilledByPlayer.AddListener(AnotherOneFigureKilled);
            FirstReflect(0);
            spellBoundsIndicator.SetActive(true);
            // DelayedChange runs once, 0.5 seconds after Start, and puts this mode's battle
            // indicator into gameManager.
            Invoke("DelayedChange", 0.5f);
        }
        else
        {
            FirstReflect(10);
        }
    }

    private void DelayedChange()
    {
        gameManager.FIGURE_BATTLE_INDICATOR = figureBattleIndicator;
    }

    /// <summary>
    /// Each counter is raised before the lookup, so the first kill moves a kind from index 0 to
    /// index 1. For example, the third king kill reads rewardForKing[3] = 2. Once a counter reaches
    /// 10, further kills change nothing. Barricade has a counter but no case, so its kills reach
    /// the default branch.
    /// </summary>
    private void AnotherOneFigureKilled(Figure figure)  // Измение цены поражения черных фигур
    {
        switch (figure)
        {
            case Figure.Bishop:
                if (DIC_COUNTERS[Figure.Bishop] < 10)
                {
                    DIC_COUNTERS[Figure.Bishop]++;
                    playerHunter.ChangeDestructionReward(figure, rewardForBishop[DIC_COUNTERS[Figure.Bishop]]);
                }
                break;

            case Figure.Knight:
                if (DIC_COUNTERS[Figure.Knight] < 10)
                {
                    DIC_COUNTERS[Figure.Knight]++;
                    playerHunter.ChangeDestructionReward(figure, rewardForKnight[DIC_COUNTERS[Figure.Knight]]);
                }
                break;

            case Figure.Rook:
                if (DIC_COUNTERS[Figure.Rook] < 10)
                {
                    DIC_COUNTERS[Figure.Rook]++;
                    playerHunter.ChangeDestructionReward(figure, rewardForRook[DIC_COUNTERS[Figure.Rook]]);
                }
                break;


            case Figure.King:
                if (DIC_COUNTERS[Figure.King] < 10)
                {
                    DIC_COUNTERS[Figure.King]++;
                    playerHunter.ChangeDestructionReward(figure, rewardForKing[DIC_COUNTERS[Figure.King]]);
                }
                break;

            case Figure.Qween:
                if (DIC_COUNTERS[Figure.Qween] < 10)
                {
                    DIC_COUNTERS[Figure.Qween]++;
                    playerHunter.ChangeDestructionReward(figure, rewardForQween[DIC_COUNTERS[Figure.Qween]]);
                }
                break;

            case Figure.Pawn:
                if (DIC_COUNTERS[Figure.Pawn] < 10)
                {
                    DIC_COUNTERS[Figure.Pawn]++;
                    playerHunter.ChangeDestructionReward(figure, rewardForPawn[DIC_COUNTERS[Figure.Pawn]]);
                }
                break;

            case Figure.Warlock:
                if (DIC_COUNTERS[Figure.Warlock] < 10)
                {
                    DIC_COUNTERS[Figure.Warlock]++;
                    playerHunter.ChangeDestructionReward(figure, rewardForWarlock[DIC_COUNTERS[Figure.Warlock]]);
                }
                break;

            case Figure.Hostage:
                if (DIC_COUNTERS[Figure.Hostage] < 10)
                {
                    DIC_COUNTERS[Figure.Hostage]++;
                    playerHunter.ChangeDestructionReward(figure, rewardForWarlock[DIC_COUNTERS[Figure.Hostage]]);
                }
                break;

            default:
                Debug.Log("Странное непонтяное");
                break;
        }
    }

    /// <summary>
    /// Sends one column of every table to playerHunter, so index must lie in 0..10.
    /// </summary>
    private void FirstReflect(int index)
    {
        playerHunter.ChangeDestructionReward(Figure.Bishop, rewardForBishop[index]);  // Первое отображение наград игроку
        playerHunter.ChangeDestructionReward(Figure.Knight, rewardForKnight[index]);
        playerHunter.ChangeDestructionReward(Figure.Rook, rewardForRook[index]);
        playerHunter.ChangeDestructionReward(Figure.King, rewardForKing[index]);
        playerHunter.ChangeDestructionReward(Figure.Qween, rewardForQween[index]);
        playerHunter.ChangeDestructionReward(Figure.Pawn, rewardForPawn[index]);
        playerHunter.ChangeDestructionReward(Figure.Warlock, rewardForWarlock[index]);
        playerHunter.ChangeDestructionReward(Figure.Hostage, rewardForHostage[index]);
    }

    /// <summary>
    /// Resets all five images to sprites[0], then fills one image per two kills of the given kind.
    /// A counter of 7 fills images 0, 1 and 2 (i = 2, 4, 6), and 10 fills all five. A kind missing
    /// from DIC_COUNTERS throws KeyNotFoundException.
    /// </summary>
    public void FillIndicator(Figure figure)
    {
        for (int i = 0; i < 5; i++)
        {
            spellboundIndicatorImages[i].sprite = sprites[0];  // Обнуление
        }

        for (int i = 2; i <= DIC_COUNTERS[figure]; i += 2)
        {
            spellboundIndicatorImages[(i - 2) / 2].sprite = sprites[1];  // Заполнение
        }
    }

    /// <summary>
    /// The counters are built in the constructor, so they exist before Start or any kill event.
    /// Every kind used by the switch and by FillIndicator needs an entry here.
    /// </summary>
    public SpellboundController()
    {

        DIC_COUNTERS = new Dictionary<Figure, int>
        {
            { Figure.Bishop, 0 },
            { Figure.Knight, 0 },
            { Figure.Rook, 0 },
            { Figure.King, 0 },
            { Figure.Qween, 0 },
            { Figure.Pawn, 0 },
            { Figure.Barricade, 0 },
            { Figure.Warlock, 0 },
            { Figure.Hostage, 0 }
        };
    }
}
