/*
 * Drives the retreat-mode HUD. DelayedStart sets up the language, fonts, danger level, postulate
 * count, a full shield and an animated mission line, then subscribes to traversed-line events.
 * Later calls write mission text, shield values and end-of-game summaries into UI fields inherited
 * from Reflector.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ReflectorRetreat : Reflector
{
    [SerializeField]
    private Image shieldImage;

    public override void DelayedStart()
    {
        targetsController = GetComponent<TargetsController>();

        languageNumber = Store.LANGUAGE;
        SetTextConstants();
        DysplayDangerLevel();
        ChangeFont();
        animatedTextSimple.DysplayPhrase(ConstantRepository.GetTextConstantsRetreat(0), 1f, AnStatus.inPoint);

        DysplayPostulates(0);

        DysplayShield(100);

        DysplayMisson(true, 0, 0);
        
        // A zero revelation count leaves the revelations display as it is.
        if (Observer.CURRENT_REVILATIONS != 0)
        {
            DysplayRevelations(Observer.CURRENT_REVILATIONS);
        }

        Observer.TraversedLine.AddListener(DysplayTraversedLines);
    }

    public override void SetTextConstants()
    {
        SetSettingsConstants();
    }

    public override void DysplayDangerLevel()
    {
        // The enemy level is shown one-based, so ENEMY_LEVEL 0 displays "1".
        dangerLevelText.text = (Store.ENEMY_LEVEL+1).ToString();
    }

    public override void DysplayPostulates(int p)
    {
        postulatesText.text = Store.COLLECTED_POSTULATES.ToString();
    }

    public override void DysplayMisson(bool define, int completedTarget, int totalTargets)
    {
        // When define is true, the mission line is typed out by the coroutine over 1.5 seconds.
        // Otherwise it is written at once, but only while blockator is false.
        if (define)
        {
            StartCoroutine(DysplayTextAnimation(ConstantRepository.GetTextConstantsRetreat(4) + Store.DEADLINE.ToString() + ConstantRepository.GetTextConstantsRetreat(5) + simpleSpawner.TOTAL_NUMBER_OF_SHIFTS.ToString() + ConstantRepository.GetTextConstantsRetreat(6) + Store.DEADLINE.ToString(), missionText, 1.5f));
            return;
        }

        if (!blockator)
        {
            missionText.text = ConstantRepository.GetTextConstantsRetreat(4) + Store.DEADLINE.ToString() + ConstantRepository.GetTextConstantsRetreat(5) + simpleSpawner.TOTAL_NUMBER_OF_SHIFTS.ToString() + ConstantRepository.GetTextConstantsRetreat(6) + Store.DEADLINE.ToString();
        }
    }

    public override void DysplaySummury(EndGameType status, int gloryPoints)
    {
        // An infinityDefeat shows retreat text 1, and every other status shows text 2.
        if (status == EndGameType.infinityDefeat)
            SummuryDysplayReduction(1, gloryPoints, Store.COLLECTED_POSTULATES);
        else
            SummuryDysplayReduction(2, gloryPoints, Store.COLLECTED_POSTULATES);

        backToMainMenuButtonText.text = ConstantRepository.GetTextConstantsRetreat(3);
    }

    public override void SummuryDysplayReduction(int index, int gloryPoints, int postulats)
    {
        summuryText.text = ConstantRepository.GetTextConstantsRetreat(index);
        summuryGloryPoints.text = gloryPoints.ToString();
        summuryRevilations.text = Observer.CURRENT_REVILATIONS.ToString();
        summuryPostulates.text = postulats.ToString();
    }

    /// <summary>
    /// Retreat mode shows no energy value.
    /// </summary>
    public override void DysplayEnergy(int energy)
    {
    }

    public void DysplayShield(int sLevel)
    {

        // The 0–100 shield level is mapped to the image's 0–1 fill, so 100 fills it fully and 50
        // fills half.
        shieldImage.fillAmount = sLevel / 100f;
        vitalityValueText.text = sLevel.ToString();
    }

}
