/*
 * Chooses which child model of one prefab shows the enemy's figure, hands that model's Animator to
 * the ICanbeAnimated component and sets the EnemyFigure's click voice from the current figure set.
 * ChangePlayersLook maps Bishop, Knight, Rook, King, Queen and Pawn to indices 0 to 5. Each index
 * selects both the entry in the figures array and the column in the Store tables; other figures
 * keep only the rotation.
 */
using UnityEngine;


public class EnemyLookOneSet : MonoBehaviour, ILookChangeable
{
    [SerializeField]
    private GameObject[] figures;
    private GameObject tGo;
    private Animator animator;
    private ICanbeAnimated canbeAnimated;
    private EnemyFigure enemyFigure;
   

    private void Awake()
    {
        // ChangePlayersLook depends on both cached components.
        canbeAnimated = GetComponent<ICanbeAnimated>();
        enemyFigure = GetComponent<EnemyFigure>();
    }
    public virtual void ChangePlayersLook(Figure fG)
    {
        transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
       
        switch (fG)
        {
            default:
                return;

            case Figure.Bishop:
                Reduction(0);
                ChangeBuzySound(Store.FIGURE_SET_INDEX, 0);
                break;

            case Figure.Knight:
                Reduction(1);
                ChangeBuzySound(Store.FIGURE_SET_INDEX, 1);
                break;

            case Figure.Rook:
                Reduction(2);
                ChangeBuzySound(Store.FIGURE_SET_INDEX, 2);
                break;

            case Figure.King:
                Reduction(3);
                ChangeBuzySound(Store.FIGURE_SET_INDEX, 3);
                break;

            case Figure.Qween:
                Reduction(4);
                ChangeBuzySound(Store.FIGURE_SET_INDEX, 4);
                break;

            case Figure.Pawn:
                Reduction(5);
                ChangeBuzySound(Store.FIGURE_SET_INDEX, 5);
                break;
        }


    }
    private void Reduction(int n)
    {
        // Only child n is activated. If it has an Animator, assigning it through ANIMATOR also
        // schedules NonCombat, and WeaponState comes from Store.animationTypes at the same index.
        tGo = figures[n];

        tGo.SetActive(true);
        animator = tGo.GetComponent<Animator>();
        if (animator != null)
        {
            canbeAnimated.ANIMATOR = animator;
            canbeAnimated.ANIMATOR.SetInteger("WeaponState", Store.animationTypes[n]);
            animator.applyRootMotion = false;
        }
    }
    // ------------
    private void ChangeBuzySound(int row, int column)
    {
        // The row is the current set and the column is the figure index; per LEAVE_ME_SOUND, a
        // value of 1 selects the female clip.
        enemyFigure.LEAVE_ME_SOUND = Store.figureSex[row, column];
    }
}
