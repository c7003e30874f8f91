/*
 * Holds twenty fixed stealth level layouts and hands out one at random. Each layout maps board
 * cells to the hunted pieces placed there. Three parallel arrays give each layout its hero start
 * cell, the hero's white figure, and a code for what a pawn may turn into. Awake gathers the
 * layouts into one array, and VARIANT picks an index and reads the same slot from all four tables.
 * A layout therefore needs matching entries in every table.
 */
using System.Collections.Generic;
using UnityEngine;

public class StealthRepository:MonoBehaviour
{  
        /// <summary>
        /// Each layout maps a cell to the hunted piece standing on it, with both coordinates within
        /// 0 to 9. A repeated cell inside one collection initializer throws ArgumentException when
        /// the component is created, so each cell can appear only once per layout. Every layout
        /// holds at least one King, and some hold up to four, as DIC13 does. The readonly modifier
        /// fixes only which dictionary each field refers to; the entries inside stay changeable.
        /// </summary>
        private readonly Dictionary<Vector2Int, HuntedFigure>
        DIC0 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(3,1), HuntedFigure.King},
            {new Vector2Int(3,3), HuntedFigure.RookPatrol},
            {new Vector2Int(6,6), HuntedFigure.RookPatrol},
            {new Vector2Int(7,9), HuntedFigure.KnightStatic},
            {new Vector2Int(8,1), HuntedFigure.RookStatic},
            {new Vector2Int(8,7), HuntedFigure.King}
        },
        DIC1 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(3,8), HuntedFigure.BishopStatic},
            {new Vector2Int(9,3), HuntedFigure.Pawn},
            {new Vector2Int(8,4), HuntedFigure.Pawn},
            {new Vector2Int(9,4), HuntedFigure.King},
            {new Vector2Int(9,5), HuntedFigure.RookStatic},
            {new Vector2Int(5,8), HuntedFigure.Pawn},
            {new Vector2Int(8,7), HuntedFigure.Pawn}
        },
        DIC2 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(1,0), HuntedFigure.BishopPatrol},
            {new Vector2Int(2,3), HuntedFigure.Pawn},
            {new Vector2Int(6,9), HuntedFigure.King},
            {new Vector2Int(7,0), HuntedFigure.King},
            {new Vector2Int(8,1), HuntedFigure.Pawn},
            {new Vector2Int(9,4), HuntedFigure.BishopPatrol},
            {new Vector2Int(9,9), HuntedFigure.Pawn}
        },
        DIC3 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(4,5), HuntedFigure.BishopStatic},
            {new Vector2Int(5,9), HuntedFigure.King},
            {new Vector2Int(6,0), HuntedFigure.King},
            {new Vector2Int(9,0), HuntedFigure.Pawn},
            {new Vector2Int(9,5), HuntedFigure.King},
            {new Vector2Int(9,9), HuntedFigure.Pawn}
        },
        DIC4 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(3,0), HuntedFigure.RookPatrol},
            {new Vector2Int(5,4), HuntedFigure.RookPatrol},
            {new Vector2Int(5,9), HuntedFigure.King},
            {new Vector2Int(8,8), HuntedFigure.RookPatrol},
            {new Vector2Int(9,3), HuntedFigure.King}
        },
        DIC5 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(2,0), HuntedFigure.King},
            {new Vector2Int(4,4), HuntedFigure.KnightPatrol},
            {new Vector2Int(6,9), HuntedFigure.BishopPatrol},
            {new Vector2Int(7,0), HuntedFigure.BishopPatrol},
            {new Vector2Int(9,7), HuntedFigure.King}
        },
        DIC6 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(2,7), HuntedFigure.KnightPatrol},
            {new Vector2Int(3,9), HuntedFigure.King},
            {new Vector2Int(4,4), HuntedFigure.KnightPatrol},
            {new Vector2Int(6,9), HuntedFigure.BishopStatic},
            {new Vector2Int(8,0), HuntedFigure.Pawn},
            {new Vector2Int(9,0), HuntedFigure.King},
            {new Vector2Int(9,1), HuntedFigure.Pawn},
            {new Vector2Int(9,3), HuntedFigure.RookStatic}
        },
        DIC7 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(9,7), HuntedFigure.Pawn},
            {new Vector2Int(0,8), HuntedFigure.Pawn},
            {new Vector2Int(0,2), HuntedFigure.Pawn},
            {new Vector2Int(2,0), HuntedFigure.King},            
            {new Vector2Int(7,9), HuntedFigure.King},
            {new Vector2Int(8,0), HuntedFigure.King}
        },
        DIC8 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(2,0), HuntedFigure.King},
            {new Vector2Int(5,1), HuntedFigure.RookStatic},
            {new Vector2Int(5,8), HuntedFigure.King},
            {new Vector2Int(8,1), HuntedFigure.King},
            {new Vector2Int(8,5), HuntedFigure.QweenPatrol},           
            {new Vector2Int(9,2), HuntedFigure.Pawn}
        },
        DIC9 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(4,0), HuntedFigure.King},            
            {new Vector2Int(5,9), HuntedFigure.King},
            {new Vector2Int(6,2), HuntedFigure.RookPatrol},
            {new Vector2Int(8,7), HuntedFigure.BishopPatrol},
            {new Vector2Int(9,0), HuntedFigure.BishopPatrol},
            {new Vector2Int(9,5), HuntedFigure.King}
        },
        DIC10 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(0,9), HuntedFigure.Pawn},
            {new Vector2Int(1,0), HuntedFigure.King},
            {new Vector2Int(7,2), HuntedFigure.Pawn},
            {new Vector2Int(9,0), HuntedFigure.RookStatic},
            {new Vector2Int(9,9), HuntedFigure.King}
        },
        DIC11 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(1,0), HuntedFigure.King},            
            {new Vector2Int(1,6), HuntedFigure.BishopPatrol},
            {new Vector2Int(2,9), HuntedFigure.King},
            {new Vector2Int(3,7), HuntedFigure.RookPatrol},
            {new Vector2Int(7,0), HuntedFigure.RookPatrol},            
            {new Vector2Int(7,6), HuntedFigure.BishopPatrol},
            {new Vector2Int(9,2), HuntedFigure.King}
        },
        DIC12 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(0,3), HuntedFigure.Pawn},
            {new Vector2Int(4,0), HuntedFigure.King},
            {new Vector2Int(4,9), HuntedFigure.BishopPatrol},
            {new Vector2Int(7,0), HuntedFigure.QweenPatrol},
            {new Vector2Int(9,3), HuntedFigure.King},
            {new Vector2Int(9,8), HuntedFigure.Pawn}
        },
        DIC13 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(3,2), HuntedFigure.KnightPatrol},
            {new Vector2Int(3,7), HuntedFigure.KnightPatrol},
            {new Vector2Int(6,0), HuntedFigure.King},            
            {new Vector2Int(6,5), HuntedFigure.KnightPatrol},
            {new Vector2Int(7,9), HuntedFigure.King},
            {new Vector2Int(8,2), HuntedFigure.KnightPatrol},
            {new Vector2Int(8,7), HuntedFigure.KnightPatrol},
            {new Vector2Int(9,5), HuntedFigure.King},
            {new Vector2Int(2,0), HuntedFigure.King}
        },
        DIC14 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(4,9), HuntedFigure.King},
            {new Vector2Int(5,0), HuntedFigure.King},
            {new Vector2Int(6,6), HuntedFigure.QweenPatrol},
            {new Vector2Int(7,1), HuntedFigure.QweenPatrol},
            {new Vector2Int(9,2), HuntedFigure.King},
            {new Vector2Int(9,4), HuntedFigure.Pawn}
        },
        DIC15 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(2,9), HuntedFigure.King},
            {new Vector2Int(4,3), HuntedFigure.Pawn},
            {new Vector2Int(5,0), HuntedFigure.King},            
            {new Vector2Int(5,8), HuntedFigure.Pawn},
            {new Vector2Int(6,1), HuntedFigure.Pawn},
            {new Vector2Int(7,6), HuntedFigure.King},
            {new Vector2Int(7,8), HuntedFigure.Pawn}
        },
        DIC16 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(2,9), HuntedFigure.King},
            {new Vector2Int(3,5), HuntedFigure.BishopPatrol},
            {new Vector2Int(6,2), HuntedFigure.RookStatic},
            {new Vector2Int(6,9), HuntedFigure.Pawn},
            {new Vector2Int(7,9), HuntedFigure.King},
            {new Vector2Int(8,0), HuntedFigure.King}
        },
        DIC17 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(4,1), HuntedFigure.RookPatrol},
            {new Vector2Int(4,7), HuntedFigure.QweenPatrol},
            {new Vector2Int(4,9), HuntedFigure.King},
            {new Vector2Int(7,0), HuntedFigure.King},
            {new Vector2Int(7,4), HuntedFigure.BishopPatrol},
            {new Vector2Int(9,5), HuntedFigure.King}
        },
        DIC18 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(1,9), HuntedFigure.RookStatic},
            {new Vector2Int(5,1), HuntedFigure.Pawn},
            {new Vector2Int(5,5), HuntedFigure.Pawn},
            {new Vector2Int(5,7), HuntedFigure.Pawn},
            {new Vector2Int(5,9), HuntedFigure.Pawn},
            {new Vector2Int(6,2), HuntedFigure.King},
            {new Vector2Int(7,7), HuntedFigure.BishopStatic},
            {new Vector2Int(8,0), HuntedFigure.BishopStatic},
            {new Vector2Int(9,5), HuntedFigure.King}
        },
        DIC19 = new Dictionary<Vector2Int, HuntedFigure>
        {
            {new Vector2Int(1,0), HuntedFigure.King},
            {new Vector2Int(5,4), HuntedFigure.Pawn},
            {new Vector2Int(5,9), HuntedFigure.Pawn},
            {new Vector2Int(6,0), HuntedFigure.Pawn},
            {new Vector2Int(9,0), HuntedFigure.King},
            {new Vector2Int(9,8), HuntedFigure.King},
            {new Vector2Int(3,9), HuntedFigure.RookStatic},
            {new Vector2Int(0,9), HuntedFigure.BishopPatrol}
        };
    /// <summary>
    /// Slot n in this array holds DICn, so the index picked in VARIANT selects the layout and its
    /// matching hero data.
    /// </summary>
    private Dictionary<Vector2Int, HuntedFigure>[] allDics;
    private void Awake() 
    {
        // The array is built here rather than in a field initializer because C# does not let one
        // instance field initializer read other instance fields. Until Awake has run, the field is
        // null, so VARIANT called earlier throws NullReferenceException.
        allDics=new Dictionary<Vector2Int, HuntedFigure>[]
        {
            DIC0,DIC1,DIC2,DIC3,DIC4,DIC5,DIC6,DIC7,DIC8,DIC9,
            DIC10,DIC11,DIC12,DIC13,DIC14,DIC15,DIC16,DIC17,DIC18,DIC19
        };
    }
    // Герой
    readonly Vector2[] heroPosition=new Vector2[]
    {
        new Vector2(0,4),new Vector2(0,4),new Vector2(0,6),new Vector2(0,5),new Vector2(0,5),
        new Vector2(0,5),new Vector2(0,4),new Vector2(0,6),new Vector2(0,6),new Vector2(0,5),
        new Vector2(0,5),new Vector2(0,3),new Vector2(0,9),new Vector2(0,4),new Vector2(0,5),
        new Vector2(0,5),new Vector2(0,6),new Vector2(0,4),new Vector2(0,0),new Vector2(0,7)
    };
    // Белая фигура
    readonly Figure[] whiteHero=new Figure[]
    {
        Figure.Knight,Figure.Knight,Figure.Knight,Figure.Knight,Figure.Bishop,
        Figure.Bishop,Figure.Bishop,Figure.Knight,Figure.Knight,Figure.Bishop,
        Figure.Knight,Figure.Bishop,Figure.Bishop,Figure.Bishop,Figure.Knight,
        Figure.Bishop,Figure.Knight,Figure.Knight,Figure.Bishop,Figure.Knight
    };
    // Пешка преображение
    readonly int[] pawnDervs=new int[]
    {
        0,0,1,0,0,0,
        3,1,1,0,1,0,
        2,0,3,3,0,0,
        3,1
    };
    /// <summary>
    /// Picks one layout and returns the hero's figure, its start cell and the pawn promotion
    /// choices through the out parameters. heroPosition always has x of 0 and y between 0 and 9.
    /// whiteHero is always Knight or Bishop. pawnDervs holds codes 0 to 3, which are decoded by
    /// ChoosePawnHeirs.
    /// </summary>
    public Dictionary<Vector2Int,HuntedFigure> VARIANT(out Figure white, out Vector2 positions, out Figure[] pH)
    {
        // The integer overload of Random.Range excludes its upper bound, so n runs from 0 to 19.
        // The bound comes from allDics only, so a parallel array shorter than allDics would throw
        // IndexOutOfRangeException for the missing indices.
        int n=Random.Range(0,allDics.Length);
        // For example, n = 6 gives whiteHero Bishop, heroPosition (0,4) and pawnDervs code 3, so
        // pH becomes Rook, Bishop, Knight, and DIC6 is returned with its eight pieces, including
        // two Kings.
        white=whiteHero[n];
        positions=heroPosition[n];
        pH=ChoosePawnHeirs(pawnDervs[n]);
        // The stored dictionary itself is returned, not a copy, so the same object is handed out
        // each time this index is drawn.
        return allDics[n];
    }
    // Пешка превратиться
    Figure[] ChoosePawnHeirs(int n)
    {
        // Turns a pawnDervs code into three promotion figures: 0 gives three Rooks, 1 three
        // Bishops and 2 three Knights. A fresh three-element array is built on every call.
        switch(n)
        {
            case 0: return new Figure[3]{Figure.Rook,Figure.Rook,Figure.Rook};            
            case 1: return new Figure[3]{Figure.Bishop,Figure.Bishop,Figure.Bishop};            
            case 2: return new Figure[3]{Figure.Knight,Figure.Knight,Figure.Knight};            
            // Code 3 and any other unmatched value fall here and give one each of Rook, Bishop and
            // Knight.
            default: return new Figure[3]{Figure.Rook,Figure.Bishop,Figure.Knight};
        }

    }
}
