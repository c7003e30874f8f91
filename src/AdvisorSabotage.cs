/*
 * Fills the four advisor tips for the night sabotage mode. They cover why sabotage happens, that
 * the hero falls after one hit, that surviving enemies carry off Citadel resources, and what the
 * goal is. Only the strings are supplied; showing them stays with the inherited Advisor code.
 */
using UnityEngine;
using UnityEngine.UI;


public class AdvisorSabotage: Advisor
{

    public override void SetConstantStrings()
    {
        // Only indices 0 to 3 are written, so numberOfStartTips must be at least four; any slots
        // above that stay null.
        generalInfo = new string[numberOfStartTips];
        // Language parity chooses the text: even values give English and odd ones Russian,
        // including negative odd values.
        if (Store.LANGUAGE % 2 == 0) //english
        {
            generalInfo[0] = "This is a night \"Sabotage\". You have become quite successful in the fight against the Black Horde." +
                " Enemies react to this with sabotage. From now on, \"Sabotage\" in the Citadel will occur regularly.";
            generalInfo[1] = "The White heroes are responsible for fighting the Diversions. The problem is that at night the Heroes are poorly prepared for battle and lack increased stamina. The hero loses consciousness after the first hit received.";
            generalInfo[2] = "Fortunately, after the wounds received in sabotage, the Hero does not die completely." +
                "\nThe danger is that all the surviving enemies take away some of the Citadel's resources with them.";
            generalInfo[3] = "The target is to destroy all the saboteurs without ever getting hit." +
                "\nIf that doesn't work, try to at least minimize your resource loss by destroying most of the attackers.";
            // Button and name labels are set in the same branch, so they always match the tip
            // language.
            nextButtonText.text = "Next";
            advisorNameText.text = "Archivist Agnotius";
        }
        else
        {
            generalInfo[0] = "Это ночная \"Диверсия\". Вы стали достаточно успешны в борьбе с Черной ордой."+" Враги реагируют на это диверсиями. Отныне \"Диверсии\" в Цитадели будут происходить регулярно.";
            generalInfo[1] = "На \"Диверсии\" отвечает Белый герой. Проблема в том, что ночью Герои плохо готовы к бою и лишены повышенной выносливости. Герой теряет сознание после первого полученного удара.";
            generalInfo[2] = "К счастью после ранений, полученных при диверсиях, Герой не погибает окончательно."+
                "\nОпасность в том, что все выжившие враги уносят с собой часть ресурсов Цитадели.";
            generalInfo[3] = "Цель ни разу не попав под удар уничтожить всех диверсантов."+
                "\nЕсли это не выйдет постарайтесь хотя бы минимизировать свои потери ресурсов уничтожив большую часть нападающих.";
            nextButtonText.text = "Далее";
            advisorNameText.text = "Архивариус Агноций";
        }

    }

}
