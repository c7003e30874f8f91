/*
 * Places one of sixteen fixed starting layouts, chosen by the player's figure and a random roll.
 * HelpToNovice first stores the spawner, assistant and waker it is given. It then picks the
 * Knight, Bishop or Rook branch, or a fallback branch for any other figure, draws a number from 0
 * to 3, and runs that number's fixed list of placements. Each placement takes one of three routes:
 * Barricade figures go through SimpleSpawner.SimpleEnemySpawn, other figures through
 * FigureWakeer.EntrapmentWakeEnemy, and bonuses through SpawnerAssistant.DirectBonusSpam. The two
 * private wrappers read the stored fields, so they only work after HelpToNovice has assigned them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A Unity component with no lifecycle methods of its own. Nothing happens until another object
/// calls HelpToNovice, and each call places one complete layout.
/// </summary>
public class EntrapmentController : MonoBehaviour
{
    /// <summary>
    /// Assigned from sS at the start of every HelpToNovice call and read only by the
    /// SimpleEnemySpawn wrapper. It is null before the first call, so a null sS throws a
    /// NullReferenceException at the chosen layout's first Barricade placement, after any earlier
    /// placements in that layout have already run.
    /// </summary>
    private SimpleSpawner simpleSpawner;
    /// <summary>
    /// SerializeField exposes this private field to the Unity Inspector, so the prefab is assigned
    /// there rather than in code.
    /// </summary>
    [SerializeField]
    private GameObject prefabBonus;//временный префаб боны
    /// <summary>
    /// Holds whatever sA.AVAIABLE_BONUSES returns at the moment HelpToNovice runs, and is replaced
    /// on each call.
    /// </summary>
    private List<WeaponType> avaiableBonuses;
    /// <summary>
    /// Unlike the other two helpers, this one is called directly inside the layouts rather than
    /// through a wrapper, so it must be assigned before the branch selection starts.
    /// </summary>
    private FigureWakeer figureWakeer;
    /// <summary>
    /// Read by the DirectBonusSpam wrapper. It comes from the same sA argument that supplies
    /// AVAIABLE_BONUSES.
    /// </summary>
    private SpawnerAssistant spawnerAssistant;

    /// <summary>
    /// Entry point. The four fields are overwritten on every call, so the latest arguments win.
    /// Player is read only for its FIGURE value. Every placement call passes a column first, a row
    /// second and, where needed, a figure. Across all sixteen layouts the columns run from 0 to 7
    /// and the rows from 0 to 15.
    /// </summary>
    public void HelpToNovice(EnemyFigure[,] enemyFigures, SimpleSpawner sS, Player player, SpawnerAssistant sA, FigureWakeer fW)
    {
        // The four assignments must come before any placement below. Both wrappers dereference
        // these fields, and moving these lines later would make the first wrapper call throw.
        simpleSpawner = sS;
        // sA is read here before it is stored, so a null sA throws at this line before anything is
        // placed.
        avaiableBonuses = sA.AVAIABLE_BONUSES;
        spawnerAssistant = sA;
        figureWakeer = fW;
        // Declared once and reassigned inside each branch. Every branch draws its own roll, so
        // every path assigns it before it is compared.
        int random;
        // The else-if chain means a figure matches exactly one branch. Knight, Bishop and Rook
        // each have their own branch, and every other FIGURE value falls to the last else.
        if (player.FIGURE == Figure.Knight)
        {
            // The int overload of UnityEngine.Random.Range excludes its upper bound, so this
            // yields 0, 1, 2 or 3. Values 0 to 2 are tested explicitly, and a roll of 3 lands in
            // the trailing else. Each HelpToNovice call rolls again, so repeated calls can give
            // different layouts.
            random = Random.Range(0, 4);
            // Knight layout 0 spans rows 1 to 13: seven Barricades, six bonuses, five Pawns, one
            // Rook at (3,8) and one Qween at (5,10).
            if(random == 0)
            {
                // Every SimpleEnemySpawn call in this class passes Figure.Barricade, and
                // EntrapmentWakeEnemy never does. That split decides which helper a new placement
                // must go through.
                SimpleEnemySpawn(0, 1, Figure.Barricade);
                // EntrapmentWakeEnemy takes the same column, row and figure order as
                // SimpleEnemySpawn. Here that means column 4, row 1, a Pawn.
                figureWakeer.EntrapmentWakeEnemy(4, 1, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(1, 2, Figure.Pawn);
                // Bonuses carry only a cell and no figure. This one sits at column 3, row 2.
                DirectBonusSpam(3, 2);
                SimpleEnemySpawn(1, 3, Figure.Barricade);
                SimpleEnemySpawn(5, 3, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(0, 4, Figure.Pawn);
                SimpleEnemySpawn(2, 4, Figure.Barricade);
                SimpleEnemySpawn(3, 4, Figure.Barricade);
                DirectBonusSpam(4, 4);
                DirectBonusSpam(6, 6);
                figureWakeer.EntrapmentWakeEnemy(1, 7, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(3, 8, Figure.Rook);
                DirectBonusSpam(7, 8);
                figureWakeer.EntrapmentWakeEnemy(5, 10, Figure.Qween);
                figureWakeer.EntrapmentWakeEnemy(0, 11, Figure.Pawn);
                SimpleEnemySpawn(3, 11, Figure.Barricade);
                SimpleEnemySpawn(5, 12, Figure.Barricade);
                DirectBonusSpam(7, 12);
                DirectBonusSpam(2, 13);
            }else if(random == 1)
            {
                // Knight layout 1 is mostly Pawns: nine Pawns, two Rooks and six bonuses. Within a
                // row, the calls are not kept in column order. For example, row 8 lists (5,8) and
                // (7,8) before the bonus at (1,8).
                SimpleEnemySpawn(4, 1, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(0, 1, Figure.Pawn);
                DirectBonusSpam(1, 2);
                DirectBonusSpam(3, 3);
                DirectBonusSpam(5, 3);
                SimpleEnemySpawn(0, 4, Figure.Barricade);
                SimpleEnemySpawn(2, 4, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 4, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(7, 4, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(2, 5, Figure.Pawn);
                SimpleEnemySpawn(4, 5, Figure.Barricade);
                SimpleEnemySpawn(6, 5, Figure.Barricade);
                DirectBonusSpam(6, 6);
                SimpleEnemySpawn(1, 7, Figure.Barricade);
                SimpleEnemySpawn(4, 7, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(5, 8, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(7, 8, Figure.Pawn);
                DirectBonusSpam(1, 8);
                figureWakeer.EntrapmentWakeEnemy(3, 9, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(4, 11, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(0, 12, Figure.Pawn);
                // The two Rooks at (2,13) and (6,13) are the only non-Pawn figures in this layout.
                figureWakeer.EntrapmentWakeEnemy(2, 13, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(6, 13, Figure.Rook);
                DirectBonusSpam(0, 14);
            }else if(random == 2)
            {
                // Knight layout 2 opens with a single Pawn at (4,1). Row 3 then gets Barricades at
                // columns 0, 1, 2, 4 and 5, with a bonus in column 3 between them.
                figureWakeer.EntrapmentWakeEnemy(4, 1, Figure.Pawn);
                SimpleEnemySpawn(1, 2, Figure.Barricade);
                SimpleEnemySpawn(0, 3, Figure.Barricade);
                SimpleEnemySpawn(1, 3, Figure.Barricade);
                SimpleEnemySpawn(2, 3, Figure.Barricade);
                DirectBonusSpam(3, 3);
                SimpleEnemySpawn(4, 3, Figure.Barricade);
                SimpleEnemySpawn(5, 3, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(0, 4, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(2, 4, Figure.Pawn);
                DirectBonusSpam(5, 4);
                // Figures deeper in this layout are stronger pieces. There is a Bishop at (5,5), a
                // Rook at (3,7) and a Knight at (6,8), followed by a Rook and two Bishops in rows
                // 12 and 13.
                figureWakeer.EntrapmentWakeEnemy(5, 5, Figure.Bishop);
                figureWakeer.EntrapmentWakeEnemy(3, 7, Figure.Rook);
                DirectBonusSpam(7, 7);
                figureWakeer.EntrapmentWakeEnemy(6, 8, Figure.Knight);
                // Rows 9 receives Barricades in every column from 1 to 7. That leaves (0,9) as the
                // only cell in the row with no call.
                SimpleEnemySpawn(1, 9, Figure.Barricade);
                SimpleEnemySpawn(2, 9, Figure.Barricade);
                SimpleEnemySpawn(3, 9, Figure.Barricade);
                SimpleEnemySpawn(4, 9, Figure.Barricade);
                SimpleEnemySpawn(5, 9, Figure.Barricade);
                SimpleEnemySpawn(6, 9, Figure.Barricade);
                SimpleEnemySpawn(7, 9, Figure.Barricade);
                DirectBonusSpam(0, 11);
                DirectBonusSpam(3, 11);
                figureWakeer.EntrapmentWakeEnemy(0, 12, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(3, 13, Figure.Bishop);
                figureWakeer.EntrapmentWakeEnemy(4, 13, Figure.Bishop);
                SimpleEnemySpawn(2, 14, Figure.Barricade);
                DirectBonusSpam(6, 14);
            }
            else
            {
                // Knight layout 3 is the densest Knight layout. Row 1 gets Barricades at 0, 1, 2,
                // 5, 6 and 7 and a Pawn at 4, which leaves (3,1) as the only cell without a call.
                SimpleEnemySpawn(0, 1, Figure.Barricade);
                SimpleEnemySpawn(1, 1, Figure.Barricade);
                SimpleEnemySpawn(2, 1, Figure.Barricade);
                SimpleEnemySpawn(5, 1, Figure.Barricade);
                SimpleEnemySpawn(6, 1, Figure.Barricade);
                SimpleEnemySpawn(7, 1, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 1, Figure.Pawn);
                // The only King placed in any Knight layout. It sits at (1,2), just behind the
                // row-1 Barricades.
                figureWakeer.EntrapmentWakeEnemy(1, 2, Figure.King);
                SimpleEnemySpawn(2, 2, Figure.Barricade);
                SimpleEnemySpawn(5, 2, Figure.Barricade);
                DirectBonusSpam(6, 2);
                SimpleEnemySpawn(0, 3, Figure.Barricade);
                SimpleEnemySpawn(1, 3, Figure.Barricade);
                SimpleEnemySpawn(2, 3, Figure.Barricade);
                SimpleEnemySpawn(4, 3, Figure.Barricade);
                SimpleEnemySpawn(5, 3, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(0, 4, Figure.Rook);
                DirectBonusSpam(2, 4);
                SimpleEnemySpawn(6, 4, Figure.Barricade);
                SimpleEnemySpawn(5, 5, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(2, 7, Figure.Bishop);
                figureWakeer.EntrapmentWakeEnemy(3, 7, Figure.Rook);
                SimpleEnemySpawn(4, 7, Figure.Barricade);
                SimpleEnemySpawn(5, 7, Figure.Barricade);
                SimpleEnemySpawn(6, 7, Figure.Barricade);
                DirectBonusSpam(7, 7);
                SimpleEnemySpawn(2, 8, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 8, Figure.Knight);
                SimpleEnemySpawn(0, 9, Figure.Barricade);
                SimpleEnemySpawn(2, 9, Figure.Barricade);
                SimpleEnemySpawn(4, 9, Figure.Barricade);
                SimpleEnemySpawn(5, 9, Figure.Barricade);
                SimpleEnemySpawn(6, 9, Figure.Barricade);
                SimpleEnemySpawn(7, 9, Figure.Barricade);
                // Rows 10 to 13 each put a Rook in column 1 with Barricades at columns 0 and 2
                // beside it. The Pawn at (5,10) is the only other figure in these rows.
                SimpleEnemySpawn(0, 10, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(1, 10, Figure.Rook);
                SimpleEnemySpawn(2, 10, Figure.Barricade);
                SimpleEnemySpawn(3, 10, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(5, 10, Figure.Pawn);
                SimpleEnemySpawn(0, 11, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(1, 11, Figure.Rook);
                SimpleEnemySpawn(2, 11, Figure.Barricade);
                SimpleEnemySpawn(0, 12, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(1, 12, Figure.Rook);
                SimpleEnemySpawn(2, 12, Figure.Barricade);
                SimpleEnemySpawn(3, 12, Figure.Barricade);
                SimpleEnemySpawn(4, 12, Figure.Barricade);
                SimpleEnemySpawn(0, 13, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(1, 13, Figure.Rook);
                SimpleEnemySpawn(2, 13, Figure.Barricade);
                SimpleEnemySpawn(5, 13, Figure.Barricade);
                SimpleEnemySpawn(6, 13, Figure.Barricade);
                SimpleEnemySpawn(7, 13, Figure.Barricade);
                SimpleEnemySpawn(2, 14, Figure.Barricade);
                // The last call of this layout places a Qween at (6,14), two columns from the
                // Barricade at (2,14).
                figureWakeer.EntrapmentWakeEnemy(6, 14, Figure.Qween);
            }


        }else if(player.FIGURE == Figure.Bishop)
        {
            // The same 0-to-3 roll as the Knight branch, with the trailing else taking 3.
            random = Random.Range(0, 4);
            if (random == 0)
            {
                // In all four Bishop layouts, every placed cell has an even x+z. Most cells use
                // even columns and even rows, and layout 3's (7,9) also sums to 16. Breaking this
                // pattern when adding cells would put pieces on squares of the other colour.
                SimpleEnemySpawn(0, 2, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 2, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(2, 4, Figure.Pawn);
                DirectBonusSpam(6, 4);
                figureWakeer.EntrapmentWakeEnemy(0, 6, Figure.Pawn);
                DirectBonusSpam(2, 6);
                SimpleEnemySpawn(4, 6, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(6, 6, Figure.Pawn);
                DirectBonusSpam(0, 8);
                SimpleEnemySpawn(2, 8, Figure.Barricade);
                SimpleEnemySpawn(6, 8, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 8, Figure.Pawn);
                // Layouts 0 and 1 end with the same row 12: a Rook at 0, a Barricade at 2, a
                // Knight at 4 and a Barricade at 6.
                figureWakeer.EntrapmentWakeEnemy(0, 12, Figure.Rook);
                SimpleEnemySpawn(2, 12, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 12, Figure.Knight);
                SimpleEnemySpawn(6, 12, Figure.Barricade);
            }
            else if (random == 1)
            {
                // Layout 1 uses exactly the same cells as layout 0 in rows 2 to 8, but fills them
                // differently. For example, row 2 swaps the Barricade and the Pawn between columns
                // 0 and 4.
                SimpleEnemySpawn(4, 2, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(0, 2, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(6, 4, Figure.Pawn);
                DirectBonusSpam(2, 4);
                DirectBonusSpam(0, 6);
                SimpleEnemySpawn(2, 6, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 6, Figure.Pawn);
                SimpleEnemySpawn(6, 6, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(0, 8, Figure.Pawn);
                DirectBonusSpam(2, 8);
                SimpleEnemySpawn(4, 8, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(6, 8, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(0, 12, Figure.Rook);
                SimpleEnemySpawn(2, 12, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 12, Figure.Knight);
                SimpleEnemySpawn(6, 12, Figure.Barricade);
            }
            else if (random == 2)
            {
                // Layout 2 keeps the same cell set as layouts 0 and 1 but starts with a bonus
                // instead of a Barricade. It ends row 12 with two Rooks at columns 0 and 2.
                DirectBonusSpam(4, 2);
                figureWakeer.EntrapmentWakeEnemy(0, 2, Figure.Pawn);
                SimpleEnemySpawn(2, 4, Figure.Barricade);
                SimpleEnemySpawn(6, 4, Figure.Barricade);
                DirectBonusSpam(0, 6);
                figureWakeer.EntrapmentWakeEnemy(2, 6, Figure.Pawn);
                SimpleEnemySpawn(4, 6, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(6, 6, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(0, 8, Figure.Pawn);
                SimpleEnemySpawn(2, 8, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 8, Figure.Pawn);
                DirectBonusSpam(6, 8);
                figureWakeer.EntrapmentWakeEnemy(0, 12, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(2, 12, Figure.Rook);
                SimpleEnemySpawn(4, 12, Figure.Barricade);
                SimpleEnemySpawn(6, 12, Figure.Barricade);
            }
            else
            {
                // Layout 3 opens with bonuses at (0,2), (2,4) and (2,6), and has four bonuses in
                // total.
                DirectBonusSpam(0, 2);
                figureWakeer.EntrapmentWakeEnemy(4, 2, Figure.Pawn);
                DirectBonusSpam(2, 4);
                SimpleEnemySpawn(6, 4, Figure.Barricade);
                SimpleEnemySpawn(0, 6, Figure.Barricade);
                DirectBonusSpam(2, 6);
                figureWakeer.EntrapmentWakeEnemy(4, 6, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(6, 6, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(0, 8, Figure.Pawn);
                SimpleEnemySpawn(2, 8, Figure.Barricade);
                DirectBonusSpam(4, 8);
                // The cells (7,9) and (4,10) appear only in this Bishop layout. Every other cell
                // here repeats the shared cell set of layouts 0 to 2.
                figureWakeer.EntrapmentWakeEnemy(7, 9, Figure.Pawn);
                SimpleEnemySpawn(4, 10, Figure.Barricade);
                SimpleEnemySpawn(0, 12, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(2, 12, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(4, 12, Figure.Rook);
                SimpleEnemySpawn(6, 12, Figure.Barricade);
            }
        }else if(player.FIGURE == Figure.Rook)
        {
            // The same 0-to-3 roll; a roll of 3 reaches the last layout.
            random = Random.Range(0, 4);
            if (random == 0)
            {
                // Rook layout 0 fills every column of rows 3, 6 and 10. Row 3 is Barricades with a
                // bonus at 2 and a Pawn at 5. Row 6 is Barricades with Pawns at 0, 4 and 7.
                DirectBonusSpam(0, 2);
                SimpleEnemySpawn(0, 3, Figure.Barricade);
                SimpleEnemySpawn(1, 3, Figure.Barricade);
                DirectBonusSpam(2, 3);
                SimpleEnemySpawn(3, 3, Figure.Barricade);
                SimpleEnemySpawn(4, 3, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(5, 3, Figure.Pawn);
                SimpleEnemySpawn(6, 3, Figure.Barricade);
                SimpleEnemySpawn(7, 3, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(0, 6, Figure.Pawn);
                SimpleEnemySpawn(1, 6, Figure.Barricade);
                SimpleEnemySpawn(2, 6, Figure.Barricade);
                SimpleEnemySpawn(3, 6, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 6, Figure.Pawn);
                SimpleEnemySpawn(5, 6, Figure.Barricade);
                SimpleEnemySpawn(6, 6, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(7, 6, Figure.Pawn);
                // This bonus is for row 5 but is listed after the row-6 calls. The call order does
                // not follow the rows, so a row cannot be located by its position in the list.
                DirectBonusSpam(6, 5);
                SimpleEnemySpawn(0, 10, Figure.Barricade);
                SimpleEnemySpawn(1, 10, Figure.Barricade);
                // Row 10 holds a Bishop, Knight and Bishop at columns 2, 3 and 6. The Barricades
                // for columns 4, 5 and 7 follow after them rather than in column order.
                figureWakeer.EntrapmentWakeEnemy(2, 10, Figure.Bishop);
                figureWakeer.EntrapmentWakeEnemy(3, 10, Figure.Knight);
                figureWakeer.EntrapmentWakeEnemy(6, 10, Figure.Bishop);
                SimpleEnemySpawn(4, 10, Figure.Barricade);
                SimpleEnemySpawn(5, 10, Figure.Barricade);
                SimpleEnemySpawn(7, 10, Figure.Barricade);

            }else if (random == 1)
            {
                // Rook layout 1 again fills every column of rows 3, 6 and 10. It has bonuses at
                // (3,1), (5,3), (4,5) and (2,8). Row 10 alternates Barricades with a Knight at 2,
                // a Bishop at 4 and a Rook at 6.
                DirectBonusSpam(3, 1);
                SimpleEnemySpawn(0, 3, Figure.Barricade);
                SimpleEnemySpawn(1, 3, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(2, 3, Figure.Pawn);
                SimpleEnemySpawn(3, 3, Figure.Barricade);
                SimpleEnemySpawn(4, 3, Figure.Barricade);
                DirectBonusSpam(5, 3);
                SimpleEnemySpawn(6, 3, Figure.Barricade);
                SimpleEnemySpawn(7, 3, Figure.Barricade);
                DirectBonusSpam(4, 5);
                figureWakeer.EntrapmentWakeEnemy(0, 6, Figure.Pawn);
                SimpleEnemySpawn(1, 6, Figure.Barricade);
                SimpleEnemySpawn(2, 6, Figure.Barricade);
                SimpleEnemySpawn(3, 6, Figure.Barricade);
                SimpleEnemySpawn(4, 6, Figure.Barricade);
                SimpleEnemySpawn(5, 6, Figure.Barricade);
                SimpleEnemySpawn(6, 6, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(7, 6, Figure.Pawn);
                DirectBonusSpam(2, 8);
                SimpleEnemySpawn(0, 10, Figure.Barricade);
                SimpleEnemySpawn(1, 10, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(2, 10, Figure.Knight);
                SimpleEnemySpawn(3, 10, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 10, Figure.Bishop);
                SimpleEnemySpawn(5, 10, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(6, 10, Figure.Rook);
                SimpleEnemySpawn(7, 10, Figure.Barricade);
            }
            else if( random == 2)
            {
                // Rook layout 2 fills every column of row 2: Barricades, a Pawn at column 2 and a
                // bonus at column 6.
                SimpleEnemySpawn(0, 2, Figure.Barricade);
                SimpleEnemySpawn(1, 2, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(2, 2, Figure.Pawn);
                SimpleEnemySpawn(3, 2, Figure.Barricade);
                SimpleEnemySpawn(4, 2, Figure.Barricade);
                SimpleEnemySpawn(5, 2, Figure.Barricade);
                DirectBonusSpam(6, 2);
                SimpleEnemySpawn(7, 2, Figure.Barricade);
                // Rows 3, 4 and 8 get Barricades only in the odd columns 1, 3, 5 and 7. Row 7
                // keeps columns 1, 3 and 5 and puts a Knight at column 2.
                SimpleEnemySpawn(1, 3, Figure.Barricade);
                SimpleEnemySpawn(3, 3, Figure.Barricade);
                SimpleEnemySpawn(5, 3, Figure.Barricade);
                SimpleEnemySpawn(7, 3, Figure.Barricade);
                SimpleEnemySpawn(1, 4, Figure.Barricade);
                SimpleEnemySpawn(3, 4, Figure.Barricade);
                SimpleEnemySpawn(5, 4, Figure.Barricade);
                SimpleEnemySpawn(7, 4, Figure.Barricade);
                DirectBonusSpam(0, 6);
                SimpleEnemySpawn(1, 6, Figure.Barricade);
                SimpleEnemySpawn(2, 6, Figure.Barricade);
                SimpleEnemySpawn(3, 6, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 6, Figure.Pawn);
                SimpleEnemySpawn(5, 6, Figure.Barricade);
                SimpleEnemySpawn(6, 6, Figure.Barricade);
                DirectBonusSpam(7, 6);
                SimpleEnemySpawn(1, 7, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(2, 7, Figure.Knight);
                SimpleEnemySpawn(3, 7, Figure.Barricade);
                SimpleEnemySpawn(5, 7, Figure.Barricade);
                SimpleEnemySpawn(1, 8, Figure.Barricade);
                SimpleEnemySpawn(3, 8, Figure.Barricade);
                SimpleEnemySpawn(5, 8, Figure.Barricade);
                SimpleEnemySpawn(7, 8, Figure.Barricade);
                DirectBonusSpam(6, 9);
                // Row 10 has Barricades from column 2 to 7. The Barricades at (1,11) and (1,12)
                // continue down column 1 below that row.
                SimpleEnemySpawn(2, 10, Figure.Barricade);
                SimpleEnemySpawn(3, 10, Figure.Barricade);
                SimpleEnemySpawn(4, 10, Figure.Barricade);
                SimpleEnemySpawn(5, 10, Figure.Barricade);
                SimpleEnemySpawn(6, 10, Figure.Barricade);
                SimpleEnemySpawn(7, 10, Figure.Barricade);
                SimpleEnemySpawn(1, 11, Figure.Barricade);
                SimpleEnemySpawn(1, 12, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(3, 12, Figure.Bishop);
                DirectBonusSpam(1, 13);
                figureWakeer.EntrapmentWakeEnemy(4, 13, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(6, 13, Figure.Rook);
                // Row 14 leaves columns 2 and 4 without calls. Every other column in the row gets
                // a Barricade.
                SimpleEnemySpawn(0, 14, Figure.Barricade);
                SimpleEnemySpawn(1, 14, Figure.Barricade);
                SimpleEnemySpawn(3, 14, Figure.Barricade);
                SimpleEnemySpawn(5, 14, Figure.Barricade);
                SimpleEnemySpawn(6, 14, Figure.Barricade);
                SimpleEnemySpawn(7, 14, Figure.Barricade);
            }
            else
            {
                // Rook layout 3 fills row 1 with Barricades at 0 and 2 to 5 and 7, and a bonus at
                // 6. That leaves (1,1) as the only cell in the row without a call.
                SimpleEnemySpawn(0, 1, Figure.Barricade);
                SimpleEnemySpawn(2, 1, Figure.Barricade);
                SimpleEnemySpawn(3, 1, Figure.Barricade);
                SimpleEnemySpawn(4, 1, Figure.Barricade);
                SimpleEnemySpawn(5, 1, Figure.Barricade);
                DirectBonusSpam(6, 1);
                SimpleEnemySpawn(7, 1, Figure.Barricade);
                SimpleEnemySpawn(0, 2, Figure.Barricade);
                DirectBonusSpam(1, 2);
                SimpleEnemySpawn(2, 2, Figure.Barricade);
                // The space in "Figure .Knight" is legal C# and means the same as Figure.Knight.
                // These two calls put Knights side by side at (3,2) and (4,2).
                figureWakeer.EntrapmentWakeEnemy(3, 2, Figure .Knight);
                figureWakeer.EntrapmentWakeEnemy(4, 2, Figure.Knight);
                SimpleEnemySpawn(5, 2, Figure.Barricade);
                SimpleEnemySpawn(7, 2, Figure.Barricade);
                SimpleEnemySpawn(0, 3, Figure.Barricade);
                SimpleEnemySpawn(2, 3, Figure.Barricade);
                SimpleEnemySpawn(5, 3, Figure.Barricade);
                DirectBonusSpam(6, 3);
                SimpleEnemySpawn(7, 3, Figure.Barricade);
                SimpleEnemySpawn(4, 4, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(5, 4, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(1, 5, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(2, 5, Figure.Pawn);
                SimpleEnemySpawn(4, 5, Figure.Barricade);
                SimpleEnemySpawn(5, 5, Figure.Barricade);
                SimpleEnemySpawn(6, 5, Figure.Barricade);
                DirectBonusSpam(0, 6);
                SimpleEnemySpawn(1, 6, Figure.Barricade);
                SimpleEnemySpawn(2, 6, Figure.Barricade);
                SimpleEnemySpawn(5, 6, Figure.Barricade);
                SimpleEnemySpawn(6, 6, Figure.Barricade);
                DirectBonusSpam(7, 6);
                SimpleEnemySpawn(1, 7, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(2, 7, Figure.Knight);
                SimpleEnemySpawn(5, 7, Figure.Barricade);
                SimpleEnemySpawn(1, 8, Figure.Barricade);
                SimpleEnemySpawn(5, 8, Figure.Barricade);
                SimpleEnemySpawn(7, 8, Figure.Barricade);
                DirectBonusSpam(6, 9);
                // Row 10 gets Barricades from column 1 to 6, leaving columns 0 and 7 without
                // calls.
                SimpleEnemySpawn(1, 10, Figure.Barricade);
                SimpleEnemySpawn(2, 10, Figure.Barricade);
                SimpleEnemySpawn(3, 10, Figure.Barricade);
                SimpleEnemySpawn(4, 10, Figure.Barricade);
                SimpleEnemySpawn(5, 10, Figure.Barricade);
                SimpleEnemySpawn(6, 10, Figure.Barricade);
                SimpleEnemySpawn(1, 12, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(3, 12, Figure.Bishop);
                DirectBonusSpam(1, 13);
                figureWakeer.EntrapmentWakeEnemy(4, 13, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(6, 13, Figure.Rook);
                SimpleEnemySpawn(0, 14, Figure.Barricade);
                SimpleEnemySpawn(2, 14, Figure.Barricade);
                SimpleEnemySpawn(3, 14, Figure.Barricade);
                SimpleEnemySpawn(4, 14, Figure.Barricade);
                DirectBonusSpam(5, 14);
                SimpleEnemySpawn(6, 14, Figure.Barricade);
                SimpleEnemySpawn(7, 14, Figure.Barricade);
                // The only placement in row 15 across all four Rook layouts.
                SimpleEnemySpawn(1, 15, Figure.Barricade);
            }

        }
        else 
        {
            // The fallback branch for every figure except Knight, Bishop and Rook, with the same
            // 0-to-3 roll.
            random = Random.Range(0, 4);
            if (random == 0)
            {
                // Layouts 0, 1 and 3 of this branch use row 0. Rows 0 appears in no other branch.
                // Layout 0 has four Pawns before its Knight, Rook and Bishop.
                figureWakeer.EntrapmentWakeEnemy(6, 0, Figure.Pawn);
                DirectBonusSpam(0, 2);
                figureWakeer.EntrapmentWakeEnemy(4, 2, Figure.Pawn);
                SimpleEnemySpawn(6, 2, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(1, 5, Figure.Pawn);
                SimpleEnemySpawn(2, 5, Figure.Barricade);
                SimpleEnemySpawn(4, 5, Figure.Barricade);
                DirectBonusSpam(7, 5);
                DirectBonusSpam(2, 8);
                figureWakeer.EntrapmentWakeEnemy(4, 8, Figure.Pawn);
                DirectBonusSpam(4, 10);
                figureWakeer.EntrapmentWakeEnemy(2, 11, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(5, 11, Figure.Knight);
                figureWakeer.EntrapmentWakeEnemy(1, 13, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(4, 14, Figure.Bishop);
            }else if (random == 1)
            {
                // The bonus takes (6,0), the same cell where layout 0 places its first Pawn.
                DirectBonusSpam(6, 0);
                figureWakeer.EntrapmentWakeEnemy(0, 2, Figure.Pawn);
                SimpleEnemySpawn(5, 3, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(2, 4, Figure.Pawn);
                DirectBonusSpam(6, 4);
                SimpleEnemySpawn(0, 6, Figure.Barricade);
                SimpleEnemySpawn(2, 6, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 6, Figure.Pawn);
                SimpleEnemySpawn(6, 6, Figure.Barricade);
                // Three Rooks arrive in rows 7 and 8, at (0,7), (7,7) and (2,8), before the
                // Bishops and Knights further down.
                figureWakeer.EntrapmentWakeEnemy(0, 7, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(7, 7, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(2, 8, Figure.Rook);
                SimpleEnemySpawn(4, 8, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(6, 8, Figure.Knight);
                figureWakeer.EntrapmentWakeEnemy(7, 10, Figure.Bishop);
                figureWakeer.EntrapmentWakeEnemy(0, 11, Figure.Bishop);
                // Row 11 gets Barricades from column 2 to 5, between the Bishop at (0,11) and the
                // open columns 6 and 7.
                SimpleEnemySpawn(2, 11, Figure.Barricade);
                SimpleEnemySpawn(3, 11, Figure.Barricade);
                SimpleEnemySpawn(4, 11, Figure.Barricade);
                SimpleEnemySpawn(5, 11, Figure.Barricade);
                DirectBonusSpam(0, 14);
                figureWakeer.EntrapmentWakeEnemy(3, 14, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(6, 14, Figure.Knight);
                figureWakeer.EntrapmentWakeEnemy(0, 15,Figure.Bishop);
            }else if (random == 2)
            {
                // Layout 2 begins with Barricades at (1,2) and (2,2). Row 3 then leaves only
                // columns 1 and 4 without calls.
                SimpleEnemySpawn(1, 2, Figure.Barricade);
                SimpleEnemySpawn(2, 2, Figure.Barricade);
                DirectBonusSpam(4, 2);
                figureWakeer.EntrapmentWakeEnemy(6, 2, Figure.Pawn);
                SimpleEnemySpawn(0, 3, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(2, 3, Figure.Pawn);
                SimpleEnemySpawn(3, 3, Figure.Barricade);
                SimpleEnemySpawn(5, 3, Figure.Barricade);
                SimpleEnemySpawn(6, 3, Figure.Barricade);
                SimpleEnemySpawn(7, 3, Figure.Barricade);
                SimpleEnemySpawn(3, 4, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 4, Figure.Pawn);
                // The Rook at (5,4) lines up with further Rooks at (5,6) and (5,8) in the same
                // column, with Barricades at (5,5) and (5,7) between them.
                figureWakeer.EntrapmentWakeEnemy(5, 4, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(7, 4, Figure.Pawn);
                DirectBonusSpam(1, 5);
                SimpleEnemySpawn(3, 5, Figure.Barricade);
                SimpleEnemySpawn(5, 5, Figure.Barricade);
                SimpleEnemySpawn(6, 5, Figure.Barricade);
                DirectBonusSpam(0, 6);
                SimpleEnemySpawn(1, 6, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(2, 6, Figure.Rook);
                SimpleEnemySpawn(3, 6, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 6, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(5, 6, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(7, 6, Figure.Bishop);
                SimpleEnemySpawn(0, 7, Figure.Barricade);
                SimpleEnemySpawn(2, 7, Figure.Barricade);
                SimpleEnemySpawn(3, 7, Figure.Barricade);
                SimpleEnemySpawn(5, 7, Figure.Barricade);
                SimpleEnemySpawn(0, 8, Figure.Barricade);
                SimpleEnemySpawn(1, 8, Figure.Barricade);
                SimpleEnemySpawn(3, 8, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(4, 8, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(5, 8, Figure.Rook);
                SimpleEnemySpawn(6, 8, Figure.Barricade);
                SimpleEnemySpawn(7, 8, Figure.Barricade);
                // From row 10 onward this layout alternates bonuses and figures. Bonuses sit in
                // columns 0 and 4 with Bishops at 2 and 6, then row 12 has bonuses at 2 and 6 and
                // row 14 has Rooks there.
                DirectBonusSpam(0, 10);
                figureWakeer.EntrapmentWakeEnemy(2, 10, Figure.Bishop);
                DirectBonusSpam(4, 10);
                figureWakeer.EntrapmentWakeEnemy(6, 10, Figure.Bishop);
                DirectBonusSpam(2, 12);
                DirectBonusSpam(6, 12);
                figureWakeer.EntrapmentWakeEnemy(2, 14, Figure.Rook);
                figureWakeer.EntrapmentWakeEnemy(6, 14, Figure.Rook);
                // The final call places the King at (4,15). It is the only King in this branch.
                figureWakeer.EntrapmentWakeEnemy(4, 15, Figure.King);
            }else
            {
                // Layout 3 builds two Barricade columns: column 2 from row 3 to 9 and column 5
                // from row 2 to 8.
                figureWakeer.EntrapmentWakeEnemy(5, 0, Figure.Pawn);
                SimpleEnemySpawn(5, 2, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(7, 2, Figure.Pawn);
                SimpleEnemySpawn(0, 3, Figure.Barricade);
                // Column 1 from row 3 to 9 alternates Rook and Pawn. Rooks are at rows 3, 5, 7 and
                // 9, and Pawns at rows 4, 6 and 8, all next to the column-2 Barricades.
                figureWakeer.EntrapmentWakeEnemy(1, 3, Figure.Rook);
                SimpleEnemySpawn(2, 3, Figure.Barricade);
                SimpleEnemySpawn(5, 3, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(1, 4, Figure.Pawn);
                SimpleEnemySpawn(2, 4, Figure.Barricade);
                SimpleEnemySpawn(5, 4, Figure.Barricade);
                DirectBonusSpam(6, 4);
                SimpleEnemySpawn(0, 5, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(1, 5, Figure.Rook);
                SimpleEnemySpawn(2, 5, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(3, 5, Figure.Knight);
                SimpleEnemySpawn(5, 5, Figure.Barricade);
                DirectBonusSpam(0, 6);
                figureWakeer.EntrapmentWakeEnemy(1, 6, Figure.Pawn);
                SimpleEnemySpawn(2, 6, Figure.Barricade);
                SimpleEnemySpawn(4, 6, Figure.Barricade);
                SimpleEnemySpawn(5, 6, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(6, 6, Figure.Knight);
                DirectBonusSpam(7, 6);
                SimpleEnemySpawn(0, 7, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(1, 7, Figure.Rook);
                SimpleEnemySpawn(2, 7, Figure.Barricade);
                SimpleEnemySpawn(3, 7, Figure.Barricade);
                SimpleEnemySpawn(5, 7, Figure.Barricade);
                SimpleEnemySpawn(7, 7, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(1, 8, Figure.Pawn);
                SimpleEnemySpawn(2, 8, Figure.Barricade);
                SimpleEnemySpawn(3, 8, Figure.Barricade);
                SimpleEnemySpawn(5, 8, Figure.Barricade);
                SimpleEnemySpawn(6, 8, Figure.Barricade);
                SimpleEnemySpawn(7, 8, Figure.Barricade);
                SimpleEnemySpawn(0, 9, Figure.Barricade);
                figureWakeer.EntrapmentWakeEnemy(1, 9, Figure.Rook);
                SimpleEnemySpawn(2, 9, Figure.Barricade);
                // Row 9 interleaves two bonuses at columns 3 and 5 with Barricades at 0, 2 and 4,
                // and the Rook at column 1.
                DirectBonusSpam(3, 9);
                SimpleEnemySpawn(4, 9, Figure.Barricade);
                DirectBonusSpam(5, 9);
                figureWakeer.EntrapmentWakeEnemy(0, 10, Figure.Bishop);
                DirectBonusSpam(7, 10);
                figureWakeer.EntrapmentWakeEnemy(6, 11, Figure.Pawn);
                figureWakeer.EntrapmentWakeEnemy(2, 12, Figure.Rook);
                DirectBonusSpam(0, 13);
                // The Qween at (7,13) is the strongest figure in this layout. The final Pawn at
                // (5,15) reaches the last row used anywhere in this class.
                figureWakeer.EntrapmentWakeEnemy(7, 13, Figure.Qween);
                DirectBonusSpam(2, 14);
                figureWakeer.EntrapmentWakeEnemy(5, 15, Figure.Pawn);
            }
        }  
    }
    /// <summary>
    /// A thin forwarder with the same name and arguments as the SpawnerAssistant method. It depends
    /// on spawnerAssistant having been set by HelpToNovice.
    /// </summary>
    private void DirectBonusSpam(int x, int zPos) 
    {
        spawnerAssistant.DirectBonusSpam(x, zPos);
    }

    /// <summary>
    /// zPos is a float, while every layout passes an int literal. C# converts these implicitly, so
    /// for example 9 arrives as 9f.
    /// </summary>
    private void SimpleEnemySpawn(int x, float zPos, Figure fgr)
    {
        // Depends on simpleSpawner having been assigned by HelpToNovice. Every call that reaches
        // this line carries Figure.Barricade.
        simpleSpawner.SimpleEnemySpawn(x, zPos, fgr);
    }
}
