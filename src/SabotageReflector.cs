/*
 * Drives the text panels for the sabotage mode: the opening phrases, the enemies-in-field counter
 * and the end-of-level summary. Text comes from ConstantRepository by index, and the counts come
 * from SabotageTargetController.
 */
using UnityEngine;
using TMPro;

public class SabotageReflector : Reflector
{
    protected SabotageTargetController sabotageTargetController;

    private int winBonus;

    /// <summary>
    /// Bonus per temple level. DelayedStart reads it at Store.TEMPLES[8] + 2, so a level of 0 gives
    /// 2, and a valid index needs a level from -2 to 5.
    /// </summary>
    readonly int[] postulateForConterSabotage = new int[] { 0,0, 2, 4, 6 , 8, 10, 12};
    public override void DelayedStart()
    {
        
        winBonus = postulateForConterSabotage[Store.TEMPLES[8] + 2];

        sabotageTargetController = GetComponent<SabotageTargetController>();

        languageNumber = Store.LANGUAGE; 
        ChangeFont();
      
        // The opening phrase appears one second later, while the target info animates right away.
        Invoke("DelayedDysplay", 1f);
        DysplayTargetInfo(true);

        SetTextConstants();
    }

    public override void SetTextConstants()
    {
        toCitadel.text = ConstantRepository.GetTextConstantsSabotage(5);
        backToMainMenuButtonText.text = ConstantRepository.GetTextConstantSettings(11);

        SetSettingsConstants();
    }

    
    public override void DelayedDysplay()
    {
        animatedTextSimple.DysplayPhrase(ConstantRepository.GetTextConstantsSabotage(0), 1f, AnStatus.inPoint);
    }

    public virtual void DysplayTargetInfo(bool define)
    {
        if (define)
        {
            StartCoroutine(DysplayTextAnimation(ConstantRepository.GetTextConstantsSabotage(1), infoTargetText,0));
            // While this flag is set, calls with false refresh only the heading and leave the
            // animated counter text alone.
            blockator = true;
            string tempStr;
            // The counter reads phrase 2, enemies in field, phrase 3, the maximum, then phrase 4.
            tempStr = ConstantRepository.GetTextConstantsSabotage(2) + sabotageTargetController.ENEMIES_IN_FIELD.ToString() + ConstantRepository.GetTextConstantsSabotage(3) +
                sabotageTargetController.ENEMIES_MAX.ToString() + ConstantRepository.GetTextConstantsSabotage(4);
            StartCoroutine(DysplayTextAnimation(tempStr, gloryPointsText, 1.5f));

            return;
        }

        infoTargetText.text = ConstantRepository.GetTextConstantsSabotage(1);
        
        if (!blockator)
        {
            gloryPointsText.text = ConstantRepository.GetTextConstantsSabotage(2) + sabotageTargetController.ENEMIES_IN_FIELD.ToString() + ConstantRepository.GetTextConstantsSabotage(3) +
                sabotageTargetController.ENEMIES_MAX.ToString() + ConstantRepository.GetTextConstantsSabotage(4);
        }
    }

    public virtual void DysplaySummury(EndGameType status,
        int theftedPostulates, int theftedGloryPoints)
    {
        if (status == EndGameType.infinityWin)
        {
            // A win shows winBonus * 25 glory (for example, 4 gives 100) and winBonus postulates,
            // then credits the bonus. A defeat shows the amounts that were stolen.
            SummuryDysplayReduction(6, winBonus * 25, winBonus);

            sabotageTargetController.CalculateProfits(winBonus);
        }
        else  SummuryDysplayReduction(7, theftedGloryPoints, theftedPostulates);

        endGameButtons[0].SetActive(true);
        endGameButtons[1].SetActive(false);

    }

    public override void SummuryDysplayReduction(int index, int gloryPoints, int postulats)
    {
        summuryText.text = ConstantRepository.GetTextConstantsSabotage(index);
        summuryGloryPoints.text = gloryPoints.ToString();
        summuryRevilations.text = Observer.CURRENT_REVILATIONS.ToString();
        summuryPostulates.text = postulats.ToString();
    }
}
