using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Which black figures a battle spawns. Sits on the deck. avaiableFs holds the figures of the
/// current level; VARIANTS is what the spawner and the goals draw from right now: every figure of
/// the level plus extra copies of one favoured figure, which ChangeVariats picks anew every fifth
/// line, so the Horde comes in changing waves.
/// </summary>
public class EnemyRepository : MonoBehaviour
{
    /// <summary>
    /// [level, slot], one row per campaign level, as in CampaignRepository. A figure is drawn with
    /// equal odds per slot, so a repeated figure comes up more often. The tutorial brings in one
    /// piece after another; kings come with corruption (level 5), barricades from level 8, and
    /// level 13 is heavy with kings and queens, whose fall brings the columns down. Only figures
    /// that TargetsController can name and reward belong here.
    /// </summary>
    private readonly Figure[,] levelFigures = new Figure[,]
    {
        { Figure.Pawn, Figure.Pawn, Figure.Bishop, Figure.Knight, Figure.Rook, Figure.Qween, Figure.King, Figure.Barricade },//0 Штурм
        { Figure.Pawn, Figure.Pawn, Figure.Pawn, Figure.Pawn, Figure.Pawn, Figure.Rook, Figure.Rook, Figure.Rook },//1
        { Figure.Pawn, Figure.Pawn, Figure.Pawn, Figure.Pawn, Figure.Rook, Figure.Rook, Figure.Bishop, Figure.Bishop },//2
        { Figure.Pawn, Figure.Pawn, Figure.Pawn, Figure.Rook, Figure.Rook, Figure.Bishop, Figure.Bishop, Figure.Knight },//3
        { Figure.Pawn, Figure.Pawn, Figure.Pawn, Figure.Rook, Figure.Bishop, Figure.Knight, Figure.Knight, Figure.Qween },//4
        { Figure.Pawn, Figure.Pawn, Figure.Rook, Figure.Bishop, Figure.Knight, Figure.Qween, Figure.King, Figure.King },//5
        { Figure.Pawn, Figure.Pawn, Figure.Pawn, Figure.Rook, Figure.Bishop, Figure.Knight, Figure.Qween, Figure.King },//6
        { Figure.Pawn, Figure.Pawn, Figure.Pawn, Figure.Rook, Figure.Bishop, Figure.Knight, Figure.Qween, Figure.King },//7
        { Figure.Pawn, Figure.Pawn, Figure.Bishop, Figure.Knight, Figure.Rook, Figure.Qween, Figure.King, Figure.Barricade },//8
        { Figure.Pawn, Figure.Pawn, Figure.Bishop, Figure.Knight, Figure.Rook, Figure.Qween, Figure.King, Figure.Barricade },//9
        { Figure.Pawn, Figure.Pawn, Figure.Bishop, Figure.Knight, Figure.Rook, Figure.Qween, Figure.King, Figure.Barricade },//10
        { Figure.Pawn, Figure.Pawn, Figure.Bishop, Figure.Knight, Figure.Rook, Figure.Qween, Figure.King, Figure.Barricade },//11
        { Figure.Pawn, Figure.Pawn, Figure.Bishop, Figure.Knight, Figure.Rook, Figure.Qween, Figure.King, Figure.Barricade },//12
        { Figure.Pawn, Figure.Bishop, Figure.Knight, Figure.Rook, Figure.Qween, Figure.Qween, Figure.King, Figure.King },//13
        { Figure.Pawn, Figure.Pawn, Figure.Bishop, Figure.Knight, Figure.Rook, Figure.Qween, Figure.King, Figure.Barricade },//14
        { Figure.Pawn, Figure.Pawn, Figure.Bishop, Figure.Knight, Figure.Rook, Figure.Qween, Figure.King, Figure.Barricade } //15
    };

    /// <summary>
    /// How many extra copies of the favoured figure VARIANTS gets on top of the level's figures.
    /// </summary>
    private readonly int favouredCopies = 3;

    private List<Figure> variants;

    /// <summary>
    /// The figures of the current level, with the repeats of its table row.
    /// </summary>
    public List<Figure> avaiableFs;

    /// <summary>
    /// Never empty, and always holds every figure of avaiableFs, so a goal that redraws past a
    /// barricade finds a chess piece.
    /// </summary>
    public List<Figure> VARIANTS { get { return variants; } }

    /// <summary>
    /// Filled here, before any Start, since the spawner's first fill of the board already draws
    /// from VARIANTS.
    /// </summary>
    private void Awake()
    {
        avaiableFs = new List<Figure>();
        for (int i = 0; i < levelFigures.GetLength(1); i++)
        {
            avaiableFs.Add(levelFigures[Store.CURRENT_LEVEL, i]);
        }
        variants = new List<Figure>();
        ChangeVariats();
    }

    /// <summary>
    /// Called by the spawner every fifth traversed line: a new figure of the level is favoured.
    /// </summary>
    public void ChangeVariats()
    {
        variants.Clear();
        variants.AddRange(avaiableFs);
        Figure favoured = avaiableFs[Random.Range(0, avaiableFs.Count)];
        for (int i = 0; i < favouredCopies; i++)
        {
            variants.Add(favoured);
        }
    }
}
