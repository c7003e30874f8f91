/*
 * Supplies the hunt level's advisor texts in English or Russian to the base Advisor, which calls
 * this override from Start and again from UpdateAdvise. The six tips are then shown one at a time
 * by the base class's NextTip, in index order. Only the texts, the next-button caption and the
 * advisor's name are set here; panel movement and progress saving stay in the base class.
 */
using UnityEngine;
using UnityEngine.UI;

//Советник охота. Используется только на первом уровне
public class AdvisorHunt : Advisor
{
    public override void SetConstantStrings()
    {
        // Indices 0 to 5 are written below, so numberOfStartTips must be set to at least 6 in the
        // inspector, or the fourth and later assignments throw.
        generalInfo = new string[numberOfStartTips];
        // Parity of the language setting decides the language: even values give English and odd
        // values give Russian.
        if (Store.LANGUAGE % 2 == 0)
        {
            generalInfo[0] = "You are now on\n\"Leader Hunt\".\nSometimes, thanks to the Copycats, small groups of Black Horde infiltrators are found in the liberated territories.";
            generalInfo[1] = "Such units are too weak to be countered by White heroes. But they are good targets for Copycat training. You control one of these Copycats.";
            generalInfo[2] = "Copycats lack many of the benefits of White heroes, with the exception of transformation. Your goal is to destroy all black kings. If this succeeds, the rest of the pieces will immediately surrender.";
            generalInfo[3] = "Enemies behave differently on the \"Hunt\".\nSome of them stand in ambush and wait for the right moment to attack, like in \"Storm\".\nOthers move around in search of a better position to attack.";
            generalInfo[4] = "Every 3 moves one black pawn becomes a stronger figure and your position becomes more difficult. If there are no pawns left on the board, one ambush piece becomes a patrol figure.";
            generalInfo[5] = "You should try to destroy only the black kings. The destruction of any other figures raises the alarm and additional black figures appear on the field.";
            nextButtonText.text = "Next";
            advisorNameText.text = "Archivist Agnotius";
        }
        else
        {
            // The Russian tips keep the same index order as the English ones, so a saved tip
            // position means the same tip after a language switch.
            generalInfo[0] = "Вы сейчас на\n\"Охоте на Лидеров\".\nИногда, благодаря Подражателям, на освобожденных территориях обнаруживаются небольшие отряды лазутчиков Черной орды.";
            generalInfo[1] = "Такие отряды слишком слабы чтобы им противостояли Белые герои. Но они хорошо подходят как цели для тренировки Подражателей. Вы управляете одним из таких Подражателей.";
            generalInfo[2] = "Подражатели лишены многих преимуществ Белых героев, за исключением трансформации. Ваша цель уничтожить всех черных королей. Если это удастся остальные фигуры сразу сдадутся.";
            generalInfo[3] = "На \"Охоте\" враги ведут себя по разному.\nОдни стоят в засаде и ждут удобного момента для атаки как при \"Штурме\".\nА другие перемещаются в поиске лучшей позиции для атаки.";
            generalInfo[4] = "Каждые 3 хода одна черная пешка становится более сильной фигурой и ваше положение усложняется. Если на доске не осталось пешек одна засадная фигура становится патрульной.";
            generalInfo[5] = "Нужно стараться уничтожать только черных королей. Уничтожения любых других фигур поднимает тревогу и на поле появляются дополнительные черные фигуры.";
            nextButtonText.text = "Далее";
            advisorNameText.text = "Архивариус Агноций";
        }
    }
}
