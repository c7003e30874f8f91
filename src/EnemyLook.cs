/*
 * Turns the enemy model 180 degrees about Y and passes the inherited Reduction an index from 0 for
 * Bishop to 5 for Pawn; figures without a case, such as Warlock, get only the rotation.
 */
using UnityEngine;


public class EnemyLook : PlayersLook
{
    public override void ChangePlayersLook(Figure fG)
    {
        transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        switch (fG)
        {
            default:
                return;

            case Figure.Bishop:
                Reduction(0);
                break;

            case Figure.Knight:
                Reduction(1);
                break;

            case Figure.Rook:
                Reduction(2);
                break;

            case Figure.King:
                Reduction(3);
                break;

            case Figure.Qween:
                Reduction(4);
                break;

            case Figure.Pawn:
                Reduction(5);
                break;
        }
    }
}
