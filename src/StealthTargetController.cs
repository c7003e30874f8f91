/*
 * Ends a stealth level once, plays win or defeat feedback, and records the outcome in Store.
 */
using UnityEngine;

public class StealthTargetController : SabotageTargetController
{
    protected StealthReflector stealthReflector;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GetComponent<GameManager>();
        stealthReflector = GetComponent<StealthReflector>();
        particleController = GetComponent<ParticleController>();
        implicationsForAnimation = GetComponent<ImplicationsForAnimation>();

    }

    public override void EndLevel(EndGameType status)
    {
        // coinsAdded is set after the first call, so later calls do nothing.
        if (!coinsAdded){
            switch (status)
            {
                case EndGameType.infinityWin: 
                    particleController.WinLevel();
                    AudioRepository.PlaySound("LastLine");
                    stealthReflector.DysplaySummury(status);
                    implicationsForAnimation.HuntSucsess();
                    break;
                case EndGameType.infinityDefeat: 
                    stealthReflector.DysplaySummury(status);
                    AudioRepository.PlaySound("Laughter");
                    implicationsForAnimation.Defeat();
                    break;
            }
            // Statuses other than the two infinity results skip the switch but still move the
            // camera, apply consequences and schedule the summary.
            gameManager.EndGameCameraMoving(status);
            CauseConsequences(status);
            stealthReflector.ActivateThemeImage(status);
            // The summary is shown four seconds later through Invoke by method name.
            Invoke("ShowSummury", 4);
        }
        coinsAdded = true;
    }
    private void CauseConsequences(EndGameType status)
    {
        // A win adds 0.001 to the hunt entry, which CopycatIndicatorPanel shows as 0.1 percent
        // more; any other status adds one to BAD_LUCK_ON_HUNT.
        if (status == EndGameType.infinityWin)
        {
            float eff = Store.COPYCAT_EFFECTIVNESS[0];
            eff += 0.001f;
            Store.COPYCAT_EFFECTIVNESS[0] = eff;
        }
        else
        {
            Store.BAD_LUCK_ON_HUNT += 1;
        }
    }
}
