/*
 * Holds twenty fixed board layouts, each mapping a grid cell to the Figure standing on it, and
 * hands out one at random together with a matching start cell and a white piece type. The three
 * tables are parallel: index i of the layout array, heroPosition and whiteHero together describe
 * one variant. Awake fills the layout array from the twenty dictionary fields, so VARIANT can only
 * run after Awake; before that, allDics is null and the call throws. Each call draws
 * independently, so the same variant can come up twice in a row.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A Unity component so it can sit in a scene; its only state is the fixed tables and the array
/// built in Awake, and none of them is reassigned after that.
/// </summary>
public class SabotageRepository : MonoBehaviour
{
    /// <summary>
    /// Every layout cell, here and in the other tables, uses x and y from 0 to 9, and each layout
    /// has eight to ten entries. The collection initializer calls Add, so two entries with the same
    /// cell in one dictionary would throw ArgumentException when the component is created; keep
    /// cells unique within a layout. No layout places a piece on the start cell that heroPosition
    /// gives for the same index; layout 0, for example, has no x = 0 cells at all while its hero
    /// starts at (0,4).
    /// </summary>
    readonly Dictionary<Vector2Int, Figure> DIC0 = new Dictionary<Vector2Int, Figure>
    {
        {new Vector2Int(3,1), Figure.King },
        {new Vector2Int(3,3), Figure.Rook },
        {new Vector2Int(3,5), Figure.Bishop },
        {new Vector2Int(4,7), Figure.Pawn },
        {new Vector2Int(5,9), Figure.Knight },
        {new Vector2Int(6,3), Figure.Bishop },
        {new Vector2Int(6,6), Figure.Qween },
        {new Vector2Int(7,9), Figure.Knight },
        {new Vector2Int(8,1), Figure.Rook },
        {new Vector2Int(8,7), Figure.King },
    };

    readonly Dictionary<Vector2Int, Figure> DIC1 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(0,9), Figure.Knight },
        { new Vector2Int(1,7), Figure.Pawn },
        { new Vector2Int(4,2), Figure.Bishop },
        { new Vector2Int(4,6), Figure.King },
        { new Vector2Int(5,0), Figure.Rook },
        { new Vector2Int(6,7), Figure.Qween },
        { new Vector2Int(7,2), Figure.Bishop },
        { new Vector2Int(8,5), Figure.Knight },
        { new Vector2Int(8,8), Figure.Pawn },
        { new Vector2Int(9,3), Figure.Rook },
    };

    readonly Dictionary<Vector2Int, Figure> DIC2 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(1,7), Figure.Bishop },
        { new Vector2Int(2,5), Figure.King },
        { new Vector2Int(3,0), Figure.Qween },
        { new Vector2Int(3,9), Figure.Knight },
        { new Vector2Int(4,0), Figure.Pawn },
        { new Vector2Int(4,3), Figure.Knight },
        { new Vector2Int(5,0), Figure.Qween },
        { new Vector2Int(7,1), Figure.Knight },
        { new Vector2Int(7,4), Figure.Rook },
        { new Vector2Int(7,9), Figure.Bishop },
    };

    readonly Dictionary<Vector2Int, Figure> DIC3 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(2,0), Figure.Rook },
        { new Vector2Int(2,3), Figure.Pawn },
        { new Vector2Int(2,9), Figure.Bishop },
        { new Vector2Int(3,7), Figure.King },
        { new Vector2Int(4,9), Figure.Qween },
        { new Vector2Int(7,0), Figure.Pawn },
        { new Vector2Int(7,1), Figure.Bishop },
        { new Vector2Int(8,4), Figure.Knight },
        { new Vector2Int(8,9), Figure.Pawn },
        { new Vector2Int(9,2), Figure.King },
    };

    readonly Dictionary<Vector2Int, Figure> DIC4 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(0,8), Figure.Bishop },
        { new Vector2Int(1,1), Figure.Rook },
        { new Vector2Int(1,8), Figure.Pawn },
        { new Vector2Int(3,7), Figure.Knight },
        { new Vector2Int(4,0), Figure.Pawn },
        { new Vector2Int(4,5), Figure.King },
        { new Vector2Int(5,8), Figure.Qween },
        { new Vector2Int(7,1), Figure.King },
        { new Vector2Int(8,8), Figure.Bishop },
        { new Vector2Int(9,5), Figure.Rook },
    };

    /// <summary>
    /// Eight entries, all Knights and Qweens; layout 10 has the same make-up on different cells.
    /// </summary>
    readonly Dictionary<Vector2Int, Figure> DIC5 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(1,2), Figure.Qween },
        { new Vector2Int(6,3), Figure.Knight },
        { new Vector2Int(2,2), Figure.Knight },
        { new Vector2Int(4,0), Figure.Qween },
        { new Vector2Int(4,5), Figure.Knight },
        { new Vector2Int(5,8), Figure.Knight },
        { new Vector2Int(8,7), Figure.Qween },
        { new Vector2Int(3,9), Figure.Qween },
    };

    readonly Dictionary<Vector2Int, Figure> DIC6 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(0,3), Figure.Knight },
        { new Vector2Int(1,1), Figure.Rook },
        { new Vector2Int(2,9), Figure.Knight },
        { new Vector2Int(4,0), Figure.Pawn },
        { new Vector2Int(4,3), Figure.King },
        { new Vector2Int(7,0), Figure.Bishop },
        { new Vector2Int(6,9), Figure.Rook },
        { new Vector2Int(8,2), Figure.Knight },
        { new Vector2Int(8,5), Figure.Pawn },
        { new Vector2Int(8,8), Figure.Qween },
    };

    readonly Dictionary<Vector2Int, Figure> DIC7 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(2,2), Figure.Pawn },
        { new Vector2Int(3,8), Figure.King },
        { new Vector2Int(5,0), Figure.Pawn },
        { new Vector2Int(7,8), Figure.Rook },
        { new Vector2Int(8,0), Figure.Bishop },
        { new Vector2Int(8,3), Figure.Pawn },
        { new Vector2Int(8,5), Figure.Pawn },
        { new Vector2Int(9,2), Figure.King },
        { new Vector2Int(9,4), Figure.King },
        { new Vector2Int(9,9), Figure.Pawn },
    };

    /// <summary>
    /// Two pieces sit in column 0, at (0,1) and (0,5), below and above this variant's start cell
    /// (0,3).
    /// </summary>
    readonly Dictionary<Vector2Int, Figure> DIC8 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(0,1), Figure.Knight },
        { new Vector2Int(0,5), Figure.Bishop },
        { new Vector2Int(2,7), Figure.King },
        { new Vector2Int(3,0), Figure.King },
        { new Vector2Int(4,8), Figure.Pawn },
        { new Vector2Int(6,0), Figure.Rook },
        { new Vector2Int(6,9), Figure.Knight },
        { new Vector2Int(8,5), Figure.Bishop },
        { new Vector2Int(8,8), Figure.Qween },
        { new Vector2Int(9,3), Figure.Bishop },
    };

    readonly Dictionary<Vector2Int, Figure> DIC9 = new Dictionary<Vector2Int, Figure>
    {
        {new Vector2Int(1,3), Figure.Rook },
        {new Vector2Int(2,0), Figure.Knight },
        {new Vector2Int(2,6), Figure.Rook },
        {new Vector2Int(2,8), Figure.King },
        {new Vector2Int(4,1), Figure.Rook },
        {new Vector2Int(5,3), Figure.Bishop },
        {new Vector2Int(7,1), Figure.Pawn },
        {new Vector2Int(7,8), Figure.Qween },
        {new Vector2Int(8,6), Figure.Knight },
        {new Vector2Int(9,4), Figure.Pawn },
    };

    readonly Dictionary<Vector2Int, Figure> DIC10 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(1,2), Figure.Qween },
        { new Vector2Int(3,5), Figure.Knight },
        { new Vector2Int(3,9), Figure.Qween },
        { new Vector2Int(5,8), Figure.Knight },
        { new Vector2Int(6,2), Figure.Knight },
        { new Vector2Int(7,0), Figure.Qween },
        { new Vector2Int(7,8), Figure.Knight },
        { new Vector2Int(9,6), Figure.Qween },
    };

    readonly Dictionary<Vector2Int, Figure> DIC11 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(1,2), Figure.Pawn },
        { new Vector2Int(3,9), Figure.Knight },
        { new Vector2Int(4,0), Figure.Bishop },
        { new Vector2Int(4,2), Figure.Rook },
        { new Vector2Int(4,9), Figure.Pawn },
        { new Vector2Int(7,2), Figure.King },
        { new Vector2Int(7,7), Figure.Rook },
        { new Vector2Int(8,3), Figure.Knight },
        { new Vector2Int(9,3), Figure.Bishop },
    };

    readonly Dictionary<Vector2Int, Figure> DIC12 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(0,6), Figure.King },
        { new Vector2Int(1,1), Figure.King },
        { new Vector2Int(1,8), Figure.Bishop },
        { new Vector2Int(4,4), Figure.Pawn },
        { new Vector2Int(4,7), Figure.Pawn },
        { new Vector2Int(5,4), Figure.Knight },
        { new Vector2Int(6,0), Figure.Bishop },
        { new Vector2Int(8,2), Figure.Pawn },
        { new Vector2Int(8,7), Figure.Pawn },
        { new Vector2Int(9,1), Figure.Rook },
    };

    readonly Dictionary<Vector2Int, Figure> DIC13 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(0,2), Figure.King },
        { new Vector2Int(1,4), Figure.Pawn },
        { new Vector2Int(2,3), Figure.Knight },
        { new Vector2Int(2,9), Figure.Knight },
        { new Vector2Int(3,7), Figure.Bishop },
        { new Vector2Int(5,0), Figure.Bishop },
        { new Vector2Int(5,2), Figure.Rook },
        { new Vector2Int(8,2), Figure.Pawn },
        { new Vector2Int(8,5), Figure.Bishop },
        { new Vector2Int(8,8), Figure.Rook },
    };

    /// <summary>
    /// Nine entries; nothing in this class relies on a fixed piece count per layout.
    /// </summary>
    readonly Dictionary<Vector2Int, Figure> DIC14 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(0,2), Figure.Pawn },
        { new Vector2Int(0,8), Figure.King },
        { new Vector2Int(1,1), Figure.King },
        { new Vector2Int(2,4), Figure.Pawn },
        { new Vector2Int(2,9), Figure.Knight },
        { new Vector2Int(3,5), Figure.King },
        { new Vector2Int(4,9), Figure.Bishop },
        { new Vector2Int(5,6), Figure.Bishop },
        { new Vector2Int(8,3), Figure.Rook },

    };

    readonly Dictionary<Vector2Int, Figure> DIC15 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(0,1), Figure.Knight },
        { new Vector2Int(1,9), Figure.Rook },
        { new Vector2Int(2,0), Figure.Rook },
        { new Vector2Int(5,1), Figure.King },
        { new Vector2Int(5,5), Figure.Qween },
        { new Vector2Int(5,9), Figure.Pawn },
        { new Vector2Int(6,8), Figure.King },
        { new Vector2Int(8,9), Figure.Knight },
        { new Vector2Int(9,1), Figure.Rook },
        { new Vector2Int(9,5), Figure.Bishop },
    };

    readonly Dictionary<Vector2Int, Figure> DIC16 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(1,0), Figure.Rook },
        { new Vector2Int(1,7), Figure.Pawn },
        { new Vector2Int(1,9), Figure.Bishop },
        { new Vector2Int(5,6), Figure.Pawn },
        { new Vector2Int(6,0), Figure.Bishop },
        { new Vector2Int(6,4), Figure.Pawn },
        { new Vector2Int(6,9), Figure.Rook },
        { new Vector2Int(9,3), Figure.Rook },
        { new Vector2Int(9,6), Figure.Bishop },
    };

    readonly Dictionary<Vector2Int, Figure> DIC17 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(2,9), Figure.Pawn },
        { new Vector2Int(3,7), Figure.King },
        { new Vector2Int(4,0), Figure.Pawn },
        { new Vector2Int(4,5), Figure.King },
        { new Vector2Int(5,3), Figure.Knight },
        { new Vector2Int(7,1), Figure.Pawn },
        { new Vector2Int(7,8), Figure.Rook },
        { new Vector2Int(8,3), Figure.King },
        { new Vector2Int(9,7), Figure.Pawn },
    };

    readonly Dictionary<Vector2Int, Figure> DIC18 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int( 0,1 ) , Figure.Bishop  },
        { new Vector2Int( 2,8 ) , Figure.Knight  },
        { new Vector2Int( 4,1 ) , Figure.Pawn  },
        { new Vector2Int( 4,7 ) , Figure.Rook  },
        { new Vector2Int( 5,5 ) , Figure.King  },
        { new Vector2Int( 7,0 ) , Figure.Qween  },
        { new Vector2Int( 9,1 ) , Figure.Knight  },
        { new Vector2Int( 9,5 ) , Figure.Rook  },
        { new Vector2Int( 9,9 ) , Figure.Bishop  },

    };

    readonly Dictionary<Vector2Int, Figure> DIC19 = new Dictionary<Vector2Int, Figure>
    {
        { new Vector2Int(0,0), Figure.Pawn },
        { new Vector2Int(3,9), Figure.Bishop },
        { new Vector2Int(4,7), Figure.Bishop },
        { new Vector2Int(5,0), Figure.Qween },
        { new Vector2Int(5,9), Figure.Pawn },
        { new Vector2Int(6,6), Figure.King },
        { new Vector2Int(8,1), Figure.Knight },
        { new Vector2Int(9,4), Figure.Pawn },
        { new Vector2Int(9,9), Figure.Rook },
    };

    /// <summary>
    /// Index-ordered view of DIC0 to DIC19, built in Awake; its length of 20 is the range VARIANT
    /// draws from, so it must not outgrow heroPosition or whiteHero.
    /// </summary>
    Dictionary<Vector2Int, Figure>[] allDics;

    /// <summary>
    /// Start cell for the hero of each variant, looked up by the same index as allDics; every entry
    /// lies in column x = 0 with y between 3 and 7. A layout added without a matching entry here
    /// would make VARIANT throw IndexOutOfRangeException when its index is drawn.
    /// </summary>
    readonly Vector2Int[] heroPosition = new Vector2Int[20]
    {
        new Vector2Int(0,4),
        new Vector2Int(0,5),
        new Vector2Int(0,3),
        new Vector2Int(0,4),
        new Vector2Int(0,4),
        new Vector2Int(0,6),
        new Vector2Int(0,7),
        new Vector2Int(0,5),
        new Vector2Int(0,3),
        new Vector2Int(0,5),
        new Vector2Int(0,5),
        new Vector2Int(0,6),
        new Vector2Int(0,4),
        new Vector2Int(0,7),
        new Vector2Int(0,4),
        new Vector2Int(0,5),
        new Vector2Int(0,3),
        new Vector2Int(0,4),
        new Vector2Int(0,6),
        new Vector2Int(0,4)
    };

    /// <summary>
    /// Figure type given out as the white piece for each variant, again by allDics index; index 2,
    /// for example, gives Rook with start (0,3) and layout DIC2.
    /// </summary>
    readonly Figure[] whiteHero = new Figure[20]
    {
        Figure.Bishop,
        Figure.Knight,
        Figure.Rook,
        Figure.Knight,
        Figure.Bishop,
        Figure.Knight,
        Figure.Bishop,
        Figure.Bishop,
        Figure.Qween,
        Figure.Knight,
        Figure.Knight,
        Figure.Bishop,
        Figure.Rook,
        Figure.Qween,
        Figure.Rook,
        Figure.Bishop,
        Figure.Bishop,
        Figure.Bishop,
        Figure.Qween,
        Figure.Qween

    };

    /// <summary>
    /// Runs once when Unity loads the component, before any Start call in the scene, so scripts
    /// that call VARIANT from Start see a filled array; calls made from other objects' Awake have
    /// no such guarantee.
    /// </summary>
    private void Awake()
    {
        // The size is fixed at 20 to match the twenty fields and the two parallel arrays; every
        // slot below must be assigned, or VARIANT can return null for that index.
        allDics = new Dictionary<Vector2Int, Figure>[20];

        // The slots hold the same dictionary instances as the fields, not copies, so every variant
        // returned later is the stored object itself.
        allDics[0] = DIC0;
        allDics[1] = DIC1;
        allDics[2] = DIC2;
        allDics[3] = DIC3;
        allDics[4] = DIC4;
        allDics[5] = DIC5;
        allDics[6] = DIC6;
        allDics[7] = DIC7;
        allDics[8] = DIC8;
        allDics[9] = DIC9;
        allDics[10] = DIC10;
        allDics[11] = DIC11;
        allDics[12] = DIC12;
        allDics[13] = DIC13;
        allDics[14] = DIC14;
        allDics[15] = DIC15;
        allDics[16] = DIC16;
        allDics[17] = DIC17;
        allDics[18] = DIC18;
        allDics[19] = DIC19;
    }

    /// <summary>
    /// Picks one variant uniformly and returns its layout, passing the white piece and start cell
    /// out through the out parameters. positions is a Vector2, so the Vector2Int start cell is
    /// widened implicitly, with (0,5) becoming (0.0, 5.0). The returned dictionary is the shared
    /// instance held by this component; a caller that adds or removes entries changes that layout
    /// for every later draw, so copy it before editing.
    /// </summary>
    public Dictionary<Vector2Int, Figure> VARIANT(out Figure white, out Vector2 positions)
    {
        // UnityEngine.Random.Range with int arguments excludes the upper bound, so number lies in
        // 0 to 19 and is always a valid index into all three tables.
        var number = Random.Range(0, allDics.Length);
        // The same index drives all three lookups; number 7, for example, yields Bishop, start
        // (0,5) and layout DIC7.
        white = whiteHero[number];
        positions = heroPosition[number];
        return allDics[number];
    }
}
