/*
 * Supplies the two merchant tips, one about spending Glory Points on new clans and one about the
 * purchase tabs. They are in English for even Store.LANGUAGE and Russian for odd; showing them is
 * left to the inherited Advisor logic.
 */
using UnityEngine;
using UnityEngine.UI;


public class AdvisorShop: Advisor
{

    public override void SetConstantStrings()
    {
        // Only indices 0 and 1 are written, so numberOfStartTips must be at least two.
        generalInfo = new string[numberOfStartTips];
        if (Store.LANGUAGE % 2 == 0) //english
        {
            generalInfo[0] = "You have visited the Merchant.\n" +
                "Glory Points accumulated in battles allow you to recruit new clans and see future battles through the eyes of the warriors of these clans.";
            generalInfo[1] = "The fight against the Black Horde will be a long one." +
                "\nA wide variety of types of the playing field should decorate this confrontation." +
                "\nTabs at the top to view different groups of available purchases.";
            // Labels are set alongside the tips, so the panel matches the chosen language.
            nextButtonText.text = "Next";
            advisorNameText.text = "Archivist Agnotius";
        }
        else
        {
            generalInfo[0] = "Вы заглянули к Торговцу.\n" +
                "Накопленные в сражениях Очки славы позволяют вам призвать на службу новые кланы и увидеть будущие сражения глазами воинов этих кланов.";
            generalInfo[1] = "Борьба с Черной ордой будет долгой." +
                "\nБольшое разнообразие видов игрового поля должны украсить это противостояние." +
                "\nВкладки вверху для просмотра разных групп доступных приобретений.";
            nextButtonText.text = "Далее";
            advisorNameText.text = "Архивариус Агноций ";
        }
        
    }

}
