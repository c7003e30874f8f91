/*
 * Fills the stealth mode's localized texts, intro phrase and end-of-level summary on top of the
 * sabotage reflector.
 */
using UnityEngine;
public class StealthReflector : SabotageReflector
{
    public override void DelayedStart()
    {
        sabotageTargetController = GetComponent<SabotageTargetController>();
        languageNumber=Store.LANGUAGE;
        ChangeFont();
        SetTextConstants();
        // Invoke runs the intro phrase one second later, while the target info on the next line is
        // shown at once.
        Invoke("DelayedDysplay",1);
        DysplayTargetInfo(true);
    }
    public override void SetTextConstants()
    {
        toCitadel.text=ConstantRepository.GetTextConstantsStealth(5);
        backToMainMenuButtonText.text=ConstantRepository.GetTextConstantSettings(11);
        SetSettingsConstants();
    }
    public override void DelayedDysplay()
    {
        animatedTextSimple.DysplayPhrase(ConstantRepository.GetTextConstantsStealth(0),1f,AnStatus.inPoint);
    }
    public void DysplaySummury(EndGameType status)
    {
        // Only infinityWin gets stealth text 6; every other status, infinityDefeat included, gets
        // text 7. Either way the first end button is shown and the second is hidden.
        if(status==EndGameType.infinityWin)
        {
            summuryText.text=ConstantRepository.GetTextConstantsStealth(6);
        }
        else
        {
            summuryText.text=ConstantRepository.GetTextConstantsStealth(7);
        }
        endGameButtons[0].SetActive(true);
        endGameButtons[1].SetActive(false);
    }    
} 
