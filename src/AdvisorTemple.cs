/*
 * Fills four temple tips. They describe how heroes are summoned, the frescoes about the kingdom's
 * history, and how Revelations earned by destroying Black Queens clear those frescoes. The parity
 * of Store.LANGUAGE picks English or Russian, and everything about showing the tips comes from the
 * inherited Advisor class.
 */
using UnityEngine;
using UnityEngine.UI;


public class AdvisorTemple: Advisor
{

    public override void SetConstantStrings()
    {
        // A fresh array of numberOfStartTips entries is built on each call. Indices 0 to 3 are
        // filled, so the count must be at least four or the indexing throws.
        generalInfo = new string[numberOfStartTips];
        // Even language codes, including 0, select English; odd codes select Russian.
        if (Store.LANGUAGE % 2 == 0) //english
        {
            generalInfo[0] = "Temple of the Grandmaster is the most important building in the Citadel.\n" +
                "Here the White Grandmaster summons new heroes to serve our kingdom.";
            generalInfo[1] = "Below are frescoes that tell about the history of our country and the origins of the conflict." +
                "\nWar lasts a long time. People don't really remember how it all started.";
            generalInfo[2] = "I believe that in time you will be able to uncover some of the secrets of our past." +
                "\nCopycats will appreciate a good knowledge of the history of our kingdom and will fight their battles even more successfully.";
            generalInfo[3] = "In order to clear the frescoes you need to use Revelations. You gain Revelations when you destroy the most powerful enemy in combat - the Black Queens." +
                "\nQueens fight with two-handed swords.";
            // Labels are set with the tips, so buttons and name follow the same language.
            nextButtonText.text = "Next";
            advisorNameText.text = "Archivist Agnotius";
        }
        else
        {
            generalInfo[0] = "Храм Гроссмейстера самое главное здание в Цитадели.\n" +
                "Здесь Белый гроссмейстер призывает новых героев на службу нашему королевству.";
            generalInfo[1] = "Внизу расположены фрески, повествующие об истории нашей страны и истоках конфликта." +
                "\nВойна длится долго. Обыватели не очень хорошо помнят, с чего все началось.";
            generalInfo[2] = "Я полагаю, со временем вы сможете раскрыть некоторые тайны нашего прошлого." +
                "\nПодражатели одобрят хорошее знание истории нашего королевства и станут сражаться в своих битвах еще успешнее.";
            generalInfo[3] = "Для того, чтобы очистить фрески нужно использовать Откровения. Вы получаете Откровения при уничтожении в бою самых сильных врагов - Черных Королев."+
                "\n Королевы сражаются двуручными мечами.";
            nextButtonText.text = "Далее";
            advisorNameText.text = "Архивариус Агноций";
        }

    }


}
