/*
 * Runs the retreat mode's win and loss bookkeeping around a shield that drains over time.
 * DelayedStart loads the stored glory and postulates, sets the drain interval from a temple level
 * and starts DecreaseShield. Each tick lowers the shield by one, and falling below zero calls
 * EndLevel with defeat. EndLevel acts once, guarded by coinsAdded, and shows the summary four
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class TargetsControllerRetreat : TargetsController
{
    ReflectorRetreat reflectorRetreat;
    float delay;
    CameraMoverSimple cameraMoverSimple;

    /// <summary>
    /// Seconds between shield ticks, read at Store.TEMPLES[4] + 2; a level of 1 gives 1 second.
    /// </summary>
    readonly float[] possibleDelay = new float[] { 0.7f, 0.7f, 0.9f, 1f, 1.1f, 1.2f, 1.3f, 1.4f};

    public override float DELAY
    {
        // A new value takes effect at the next wait in DecreaseShield.
        set { delay = value; }
    }

    public override void DelayedStart()
    {
        base.DelayedStart();
        gloryPoints = Store.COLLECTED_GLORY;
        postulatePoints = Store.COLLECTED_POSTULATES;


        particleController = GetComponent<ParticleController>();
        gameManager = GetComponent<GameManager>();
        simpleSpawner = GetComponent<SimpleSpawnerRetreat>();
        reflectorRetreat = GetComponent<ReflectorRetreat>();
        cameraMoverSimple = GetComponent<CameraMoverSimple>();
        implicationsForAnimation = GetComponentInChildren<ImplicationsForAnimation>();

        languageIndex = Store.LANGUAGE % 2;
        reflectorRetreat.DysplayGlory(gloryPoints);
        deadLine = Store.DEADLINE;
        delay = possibleDelay[Store.TEMPLES[4] + 2];

        Observer.TraversedLine.AddListener(CheckCompleteMission);

        StartCoroutine(DecreaseShield());
    }

    int shieldPoins = 100;
    public override void EndLevel(EndGameType status)
    {
        // Once coinsAdded is set, later calls, from the shield or elsewhere, do nothing.
        if (!coinsAdded)
        {
            reflectorRetreat.ActivateThemeImage(status);
            reflectorRetreat.DysplaySummury(status, gloryPoints);
            if (status == EndGameType.infinityWin)
            {
                particleController.WinLevel();
                TutorialAddGlory();
                implicationsForAnimation.HeroWin();
            }
            else
            {
                implicationsForAnimation.Defeat();
                Observer.CURRENT_REVILATIONS = 0;

                Store.instanse.LostOneSector();

                    Store.CURRENT_FOUNDATION = Foundation.foundRetreatDefeat;
                
            }
            coinsAdded = true;
            gameManager.EndGameCameraMoving(status);
            gameManager.GameEnded = true;
            Store.PLAYER_LOST_SECTOR = false;
            Store.instanse.SaveD();
            Invoke("ShowSummury", 4f);
        }
    }

    public override void ChangeShildLevel(int nn)
    {
        
        // The value is clamped to 0..100. Defeat comes only when the sum drops below zero, for
        // example 0 - 1.
        shieldPoins += nn;
        if (shieldPoins < 0)
        {
            shieldPoins = 0;
            AudioRepository.PlaySound("Laughter");
            EndLevel(EndGameType.infinityDefeat);
        }
        else if (shieldPoins > 100)
        {
            shieldPoins = 100;
        }
        reflectorRetreat.DysplayShield(shieldPoins);
    }

    IEnumerator DecreaseShield()
    {
        
            yield return new WaitForSeconds(4f);
        while (!coinsAdded)
        {
            // The shield does not drain while the camera needs an accent.
            if (!cameraMoverSimple.ACCENT_NEED)
            {
                AudioRepository.PlaySound("Bom");
                ChangeShildLevel(-1);
            }

            yield return new WaitForSeconds(delay);
        }
    }
}
