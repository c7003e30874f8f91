/*
 * Supplies the single intro-screen tip in English or Russian to the base Advisor, which calls this
 * override from Start and UpdateAdvise.
 */
using UnityEngine;
using UnityEngine.UI;

//Советник интро. Используется с предистории
public class AdvisorIntro : Advisor
{
    public override void SetConstantStrings()
    {
        // Only index 0 is filled, so numberOfStartTips must be at least 1.
        generalInfo = new string[numberOfStartTips];
        // Even language values select English and odd values select Russian.
        if (Store.LANGUAGE % 2 == 0)
        {
            generalInfo[0] = "Here are the innovations of the current level. I recommend reading them. Easy mode is good for the first acquaintance. In Normal mode, you will be attacked by the minion of the Black Grandmaster.";
            nextButtonText.text = "Next";
            advisorNameText.text = "Archivist Agnotius";
        }
        else
        {
            generalInfo[0] = "Здесь изложены нововведения текущего уровня. Рекомендую их прочитать. Легкий режим хорош для первого знакомства. В Нормальном режиме вас будет атаковать миньон Черного гроссмейстера.";
            nextButtonText.text = "Далее";
            advisorNameText.text = "Архивариус Агноций";
        }
    }
}
