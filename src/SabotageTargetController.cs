/*
 * Tracks how many sabotage enemies are on the field and ends the level once. ChangeEnemies raises
 * the count as enemies spawn and lowers it as they are removed, declaring a win when the count
 * lands exactly on zero; AbortGame ends in defeat. EndLevel plays the win or defeat effects,
 * settles Store losses and schedules the summary. coinsAdded keeps repeat calls from running any
 * of it again.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Random = UnityEngine.Random;

public class SabotageTargetController : TargetsController
{
    protected int enemiesInField;
    protected int enemiesMax;
    protected SabotageReflector sabotageReflector;

    [SerializeField] private SabotagePlayer sabotagePlayer;
    [SerializeField] private SabotagePlayerHunter sabotagePlayerHunter;

    void Start()
    {
        gameManager = GetComponent<GameManager>();
        sabotageReflector = GetComponent<SabotageReflector>();
        particleController = GetComponent<ParticleController>();
        implicationsForAnimation = GetComponent<ImplicationsForAnimation>();
    }
    
    public void ChangeEnemies(int n)
    {
        enemiesInField += n;
        // Only an exact zero triggers the win, which a positive increment during spawning cannot
        // produce.
        if(enemiesInField == 0)
            EndLevel(EndGameType.infinityWin);
    }
    
    public int ENEMIES_MAX
    {
        get => enemiesMax;
        set => enemiesMax = value;
    }
    public int ENEMIES_IN_FIELD => enemiesInField;

    public override void EndLevel(EndGameType status)
    {
        if (coinsAdded == false)
        {
            if (status == EndGameType.infinityWin)
            {
                implicationsForAnimation.HeroWin();
                particleController.WinLevel();
                AudioRepository.PlaySound("LastLine");
                Store.CURRENT_FOUNDATION = Foundation.foundSabotageVictory;
                sabotageReflector.DysplaySummury(status, 0, 0);
            }
            else if (status == EndGameType.infinityDefeat)
            {
                int postulateLosses;
                int gloryPoints;

                CalculateLosses(out postulateLosses, out gloryPoints);
                
                AudioRepository.PlaySound("Laughter");
                Store.CURRENT_FOUNDATION = Foundation.foundSabotageDefeat;
                sabotageReflector.DysplaySummury(status, postulateLosses, gloryPoints);
                implicationsForAnimation.Defeat();
            }
            gameManager.EndGameCameraMoving(status);
            sabotageReflector.ActivateThemeImage(status);
            Invoke("ShowSummury", 4f);
            Store.SABOTAGE = false;
            
        }
        // Set after the branch, so every later call is ignored whatever its status.
        coinsAdded = true;
    }

    /// <summary>
    /// Each enemy left costs one postulate and 25 glory points, limited to what Store holds.
    /// Example: 3 enemies against 2 postulates and 100 points reports 2 and 75, leaving 0 and 25.
    /// </summary>
    private void CalculateLosses(out int lostPostulates, out int lostGloryPoints)
    {
        lostPostulates = enemiesInField;
        lostGloryPoints = enemiesInField * 25;

        if (lostPostulates > Store.POSTULATES)
        {
            lostPostulates = Store.POSTULATES;
            Store.POSTULATES = 0;
        }
        else
            Store.POSTULATES -= lostPostulates;

        if (lostGloryPoints > Store.AVAILABLE_GP)
        {
            lostGloryPoints = Store.AVAILABLE_GP;
            Store.AVAILABLE_GP = 0;
        }
        else
            Store.AVAILABLE_GP -= lostGloryPoints;
    }

    public void CalculateProfits(int postulate)
    {
        Store.POSTULATES += postulate;
        // Uses the same rate of 25 points per postulate as the losses.
        Store.AVAILABLE_GP += postulate*25;
    }

    public void AbortGame()
    {
        gameManager.StopBlinking();
        EndLevel(EndGameType.infinityDefeat);
    }
}
