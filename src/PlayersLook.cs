/*
 * Shows the player's current piece model from the selected skin set. Awake gathers the inspector
 * arrays into the figures table, whose row is Store.FIGURE_SET_INDEX. ChangePlayersLook maps a
 * Figure to a column from 0 to 5. Reduction activates that model, hands its Animator or GameObject
 * to the ICanbeAnimated component and records it in previousFigureLook. Each change also sets
 * Store.SEX_INDEX from Store.figureSex for the same row and column. SHOW_RENDERER hides the
 * recorded model or rebuilds it from the player's current figure.
 */
using UnityEngine;

public class PlayersLook : MonoBehaviour, ILookChangeable
{
    [SerializeField] protected GameObject[] figures_0_classic = null;
    [SerializeField] protected GameObject[] figures_1_classic = null;
    [SerializeField] protected GameObject[] figures_01 = null;
    [SerializeField] protected GameObject[] figures_02 = null;
    [SerializeField] protected GameObject[] figures_03 = null;
    [SerializeField] protected GameObject[] figures_04 = null;
    [SerializeField] protected GameObject[] figures_05 = null;
    [SerializeField] protected GameObject[] figures_06 = null;
    [SerializeField] protected GameObject[] figures_07 = null;
    [SerializeField] protected GameObject[] figures_08 = null;
    [SerializeField] protected GameObject[] figures_09 = null;
    [SerializeField] protected GameObject[] figures_10 = null;
    [SerializeField] protected GameObject[] figures_11 = null;
    [SerializeField] protected GameObject[] figures_12 = null;
    [SerializeField] protected GameObject[] figures_13 = null;
    [SerializeField] protected GameObject[] figures_14 = null;
    [SerializeField] protected GameObject[] figures_15 = null;
    [SerializeField] protected GameObject[] figures_16 = null;
    [SerializeField] protected GameObject[] figures_17 = null;
    [SerializeField] protected GameObject[] figures_2_classic = null;
    [SerializeField] protected GameObject[] figures_3_classic = null;
    [SerializeField] protected GameObject[] figures_4_classic = null;
    [SerializeField] protected GameObject[] figures_5_classic = null;

    /// <summary>
    /// Placeholder rows that Awake replaces with the inspector arrays, so each row's real length is
    /// whatever was assigned. Reduction needs at least six entries per row it uses.
    /// </summary>
    private readonly GameObject[][] figures = new GameObject[][] { new GameObject[6], new GameObject[6], new GameObject[6],
                                                                new GameObject[6], new GameObject[6], new GameObject[6],
                                                                new GameObject[6], new GameObject[6], new GameObject[6],
                                                                new GameObject[6], new GameObject[6], new GameObject[6],
                                                                new GameObject[6], new GameObject[6], new GameObject[6],
                                                                new GameObject[6], new GameObject[6], new GameObject[6],
                                                                new GameObject[6], new GameObject[6], new GameObject[6],
                                                                new GameObject[6], new GameObject[6]};

    /// <summary>
    /// Must already refer to a model before the first change, because ChangePlayersLook reads its
    /// activeSelf before Reduction ever assigns it.
    /// </summary>
    [SerializeField] protected GameObject previousFigureLook = null;
    protected ICanbeAnimated canbeAnimated;

    private PlayerHunter playerHunter;

    private Animator animator;
    private Player player;
    protected void Awake()
    {
        figures[0] = figures_0_classic;
        figures[1] = figures_1_classic;
        figures[2] = figures_01;
        figures[3] = figures_02;
        figures[4] = figures_03;
        figures[5] = figures_04;
        figures[6] = figures_05;
        figures[7] = figures_06;
        figures[8] = figures_07;
        figures[9] = figures_08;
        figures[10] = figures_09;
        figures[11] = figures_10;
        figures[12] = figures_11;
        figures[13] = figures_12;
        figures[14] = figures_13;
        figures[15] = figures_14;
        figures[16] = figures_15;
        figures[17] = figures_16;
        figures[18] = figures_17;
        figures[19] = figures_2_classic;
        figures[20] = figures_3_classic;
        figures[21] = figures_4_classic;
        figures[22] = figures_5_classic;
        canbeAnimated = GetComponent<ICanbeAnimated>();
        playerHunter = GetComponent<PlayerHunter>();
        player = GetComponent<Player>();
    }

    /// <summary>
    /// A Figure value outside these six cases hides the previous model, leaves none active and
    /// keeps previousFigureLook unchanged.
    /// </summary>
    public virtual void ChangePlayersLook(Figure fG)
    {
        if (previousFigureLook.activeSelf) // может быть такое, когда тянем момент со скином и ходим магом, а потом выбираем скин.
            previousFigureLook.SetActive(false);

        switch (fG)
        {
            case Figure.Bishop:
                Reduction(0);
                ChangeHurtSound(Store.FIGURE_SET_INDEX, 0);
                break;
            case Figure.Knight:
                Reduction(1);
                ChangeHurtSound(Store.FIGURE_SET_INDEX, 1);
                break;
            case Figure.Rook:
                Reduction(2);
                ChangeHurtSound(Store.FIGURE_SET_INDEX, 2);
                break;
            case Figure.King:
                Reduction(3);
                ChangeHurtSound(Store.FIGURE_SET_INDEX, 3);
                break;
            case Figure.Qween:
                Reduction(4);
                ChangeHurtSound(Store.FIGURE_SET_INDEX, 4);
                break;
            case Figure.Pawn:
                Reduction(5);
                ChangeHurtSound(Store.FIGURE_SET_INDEX, 5);
                break;
        }
    }

    /// <summary>
    /// Row is the active figure set, column is n. With an Animator, WeaponState comes from
    /// Store.animationTypes[n] and root motion is turned off. Without one, the GameObject itself is
    /// handed over as SELECTED.
    /// </summary>
    public virtual void Reduction(int n)
    {
        GameObject go = figures[Store.FIGURE_SET_INDEX][n];
        go.SetActive(true);
        animator = go.GetComponent<Animator>();
        if (animator != null)
        {
            canbeAnimated.ANIMATOR = animator;
            canbeAnimated.ANIMATOR.SetInteger("WeaponState", Store.animationTypes[n]);
            animator.applyRootMotion = false;
        }
        else
        {
            canbeAnimated.SELECTED = go;
        }
        previousFigureLook = figures[Store.FIGURE_SET_INDEX][n];
    }

    /// <summary>
    /// Write-only. false hides the current model. true rebuilds the look only when the model is
    /// hidden, so repeated true does not re-run Reduction.
    /// </summary>
    public bool SHOW_RENDERER
    {
        set
        {
            if (!value)
                previousFigureLook.SetActive(value);
            else
            {
                if (!previousFigureLook.activeSelf)
                    ChangePlayersLook(player.FIGURE);
            }
        }
    }

    /// <summary>
    /// Uses the same row and column as the model, so the sound index follows the chosen set and
    /// piece.
    /// </summary>
    private void ChangeHurtSound(int row, int column)
    {
        Store.SEX_INDEX = Store.figureSex[row, column];
    }
}
