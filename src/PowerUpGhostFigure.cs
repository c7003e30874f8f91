/*
 * Ghost pickup that shows one of several figure forms and scores the player by whether the
 * player's current figure matches it. AdditionalInfo must run before absorption, because it picks
 * the figure and stores the player and targets controller. Absorption starts a 0.6-real-second
 * shrink and judges a player pickup once.
 */
using UnityEngine;

public class PowerUpGhostFigure : PowerUp
{
    [SerializeField]
    private GameObject[] possibleGhostForms;

    /// <summary>
    /// Points added on a match; SturmModificator.GetFigureType supplies them together with the
    /// figure and its visual index.
    /// </summary>
    private int award;
    private int objIndex;
    private Figure figure;


    private Player player;
    private TargetsController targetsController;
    private bool alreadyTaked;
    public override void Awake()
    {

    }

    /// <summary>
    /// objIndex must be a valid index into possibleGhostForms; only that form is switched on.
    /// </summary>
    public void AdditionalInfo(Player pL, TargetsController tC)
    {
        figure = SturmModificator.GetFigureType(out objIndex, out award);

        possibleGhostForms[objIndex].SetActive(true);
        player = pL;
        targetsController = tC;
    }

    public override void Update()
    {
        //кнопка просто уменьшается (по сути, падает)
        if (decreasing)
        {
            u = ((Time.time - startFadeTime) / timeToOvercome);
            uDerrivated = animationCurve.Evaluate(u);

            tempScale = (1 - uDerrivated) * startScale + uDerrivated * finalScale;
            transform.localScale = tempScale;
            if (u >= 1)
            {
                Destroy(gameObject);
            }

        }
    }


    public override void AbsorbedBy(AbsorberType aT = AbsorberType.support)
    {
        // The shrink starts on the first absorption by anyone; later calls leave the timer alone.
        if (!decreasing)
        {
            decreasing = true;
            startFadeTime = Time.time;
            timeToOvercome = 0.6f * Time.timeScale;
        }

        // Only an absorption by the player sets alreadyTaked, so a pickup first touched by another
        // absorber can still be scored by the player.
        if(aT == AbsorberType.player && !alreadyTaked)
        {
           if(player.FIGURE == figure)
           {
                AudioRepository.PlaySound("GhostPostulate");
                targetsController.AddPostulate(award);
            }
           else
           {
                AudioRepository.PlaySound("GhostHeHe");
                // A mismatch always costs 2, whatever the award was.
                targetsController.RemovePostulate(2);
            }
            alreadyTaked = true;
        }
    }

    public override void ActivateFading()
    {
        if (!decreasing)
        {
            decreasing = true;
            startFadeTime = Time.time;
            timeToOvercome = 0.6f * Time.timeScale;
        }
    }
}
