/*
 * On level 0 only, counts the player's kills into a combo. Each kill lights the next indicator and
 * gives growing glory points, the fifth kill shows a combo card, adds postulate 3 and starts over,
 * and taking damage resets the count. While indicators are being switched off, the buzy flag makes
 * both kills and hits be ignored.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class ComboController : MonoBehaviour
{
    /// <summary>
    /// Index of the last lit indicator; -1 means none are lit.
    /// </summary>
    int currentComboLevel = -1;
    [SerializeField] ComboIndicator[] comboIndicators;
    /// <summary>
    /// Glory for the first to fourth kill in a row, 30 in total before the fifth.
    /// </summary>
    readonly int[] comboReward = {
        2,
        4,
        8,
        16
    };
    [SerializeField] TargetsController targetsController;
    [SerializeField] FlithTextSpamer flithTextSpamer;
    [Header("Блок отвечающий за выле карты комбо")]
    [SerializeField] Transform spawnCardSourceTransfom;
    [SerializeField] CardController cardController;
    bool buzy;

    // Start is called before the first frame update
    void Start()
    {
        if (Store.CURRENT_LEVEL == 0)
        {
            Observer.EnemyKilledByPlayer.AddListener(EnemyKilled);
            Observer.RecieveAttack.AddListener(PlayerWonded);
            flithTextSpamer.DelayedStart(false, 5);
        }
    }

    void EnemyKilled(Figure figure)
    {
        if (!buzy)
        {
            currentComboLevel++;
            comboIndicators[currentComboLevel].Activate();
            // The fifth kill in a row, at index 4, pays out a card and postulate instead of glory
            // points.
            if (currentComboLevel == 4)
            {
                AudioRepository.PlaySound("TargetComplete");
                cardController.DysplayCard(spawnCardSourceTransfom.position, 1, WeaponType.combo); //const
                targetsController.AddPostulate(3);
                // After 0.75 seconds all five indicators go dark from index 4 down.
                StartCoroutine(SlowDeactivation(0.75f, currentComboLevel));
                currentComboLevel = -1;
            }
            else
            {
                targetsController.AddSomeGloryPoints(comboReward[currentComboLevel]);
                flithTextSpamer.DysplayFlithText("+" + comboReward[currentComboLevel].ToString());
            }
        }

    }

    void PlayerWonded(int damageAmount)
    {
        if (!buzy)
        {
            // With no kills counted, from is -1, so no indicator is touched, yet buzy is still set
            // for one wait.
            StartCoroutine(SlowDeactivation(0f, currentComboLevel));
            currentComboLevel = -1;
        }
    }

    /// <summary>
    /// Switches indicators off from index from down to 0, 0.15 seconds apart; from 3 means four
    /// indicators over 0.6 seconds of waits.
    /// </summary>
    IEnumerator SlowDeactivation(float startDelay, int from)
    {
        buzy = true;
        yield return new WaitForSeconds(startDelay);
        for (int i = from; i > -1; i--)
        {
            comboIndicators[i].Deactivate();
            yield return new WaitForSeconds(0.15f);
        }
        buzy = false;
    }
}
