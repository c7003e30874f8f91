/*
 * Supplies the in-battle advisor tips and decides at start which tip to show first. Start runs
 * only when Store.EASE_GAME is set. It fills the tip texts for the current level and language,
 * then reads the saved tip position from Store.ADVISES. If tips remain, it puts that tip into the
 * panel and opens the panel two seconds later through Invoke. Level 0 gets the storm tips and its
 * own slot 8 in Store.ADVISES; every other level gets the training tips and uses whatever slot
 * advisorIndex already holds.
 */
using UnityEngine;
using UnityEngine.UI;


public class AdvisorLevel: Advisor
{
    public override void Start()
    {
        // With Store.EASE_GAME false the method returns before any setup, so no panel opens and
        // generalInfo is never created.
        if (!Store.EASE_GAME) {
            return;
        }
        rectTransform = GetComponent<RectTransform>();
        // Must come before the tip is read, because it creates and fills generalInfo.
        SetConstantStrings();
        if (Store.CURRENT_LEVEL == 0)
        {
            // Level 0 replaces the inherited advisorIndex with slot 8, which keeps its tip
            // progress in Store.ADVISES apart from the other levels.
            advisorIndex = 8;
            currentTipNumber = Store.ADVISES[advisorIndex];
        }
        else
        {
            // Other levels keep whatever advisorIndex the component was given.
            currentTipNumber = Store.ADVISES[advisorIndex];
        }
        // Store.ADVISES holds how far this slot has got; once it reaches numberOfStartTips nothing
        // opens. For example, a stored 2 with five tips shows generalInfo[2] and moves the local
        // counter to 3.
        if (currentTipNumber < numberOfStartTips)
        {
            tipText.text = generalInfo[currentTipNumber];
            // Only the local counter advances here, ready for the next tip the inherited code
            // shows.
            currentTipNumber++;
            // ShowPanel is called by name after two seconds, so the panel appears after the scene
            // rather than with it.
            Invoke(nameof(ShowPanel), 2f);
        }
    }

    public override void SetConstantStrings()
    {
        // Five entries are written below, so numberOfStartTips must be at least five or the
        // indexing throws; any larger count leaves the extra slots null.
        generalInfo = new string[numberOfStartTips];
        if (Store.CURRENT_LEVEL == 0)
        {
            // Only language 0 gets English here and any other value gets Russian, whereas the
            // other advisors test LANGUAGE % 2.
            if (Store.LANGUAGE == 0) //english
            {
                generalInfo[0] = "Well, the \"Storm\" has begun.\n" +
                    "I hope you have taken my advice and have already completed the Tutorial.\n" +
                    "Now you will need all the accumulated knowledge, and you will face the real Black Horde.";
                generalInfo[1] = "It's not the most elite Horde force yet, but now you can lose for real and even lose your White Hero.";
                generalInfo[2] = "The liberated Whitehills is on your side and will help your hero by giving him various skill bonuses. Pick them up, use them on time and you'll be fine.";
                generalInfo[3] = "The loss of all Vitality by the White hero or the accumulation of maximum Filth will mean Defeat.";
                generalInfo[4] = "To win, break the resistance of the enemy Horde in a certain area of \u200B\u200Bthe playing field.\n" +
                    "Cross the key line and you will clear the sector of Horde minions.";
                nextButtonText.text = "Next";
                advisorNameText.text = "Archivist Agnotius";
            }
            else
            {
                generalInfo[0] = "Ну вот и начался \"Штурм\".\n" +
                    "Надеюсь вы послушали мой совет и уже завершили Обучение.\n" +
                    "Сейчас вам пригодятся все накопленные знания, и вы столкнетесь с настоящей Черной ордой.";
                generalInfo[1] = "Это пока не самые отборные силы Орды, но теперь вы уже можете проиграть по настоящему и даже потерять вашего Белого Героя.";
                generalInfo[2] = "Освобождаемое Белогорье на вашей стороне и будет помогать вашему герою подбрасывая ему различные бонусы умения. Подбирайте их, используйте во время и вы справитесь.";
                generalInfo[3] = "Потеря Белым героем всей Жизненной силы или накопление максимальной Скверны будет значить Поражение.";
                generalInfo[4] = "Для Победы сломите сопротивление вражеской Орды на определенном промежутке игрового поля.\n" +
                    "Пересеките ключевую линию и вы очистите сектор от приспешников Орды.";
                nextButtonText.text = "Далее";
                advisorNameText.text = "Архивариус Агноций";
            }
        }
        else
        {
            // The training texts use the same language rule: 0 is English and anything else is
            // Russian.
            if (Store.LANGUAGE == 0) //english
            {
                generalInfo[0] = "In the archives of the Temple of the Grandmaster it is written that much in our world is almost like in the mysterious \"Chess\". The six fighter pieces only move in a certain way and nothing else.";
                generalInfo[1] = "I don't know if this is true, but the Black Horde has six types of fighters.\n" +
                    "The White hero under your control stands with his back to you. On your turn, you see the spaces he can move to.";
                generalInfo[2] = "The parties take turns. First, the White hero moves, and then all the enemy figures that can attack him from their position. The rest of the figures are just standing still.";
                generalInfo[3] = "The White hero is much stronger than his enemies. He can endure many blows, is able to restore health by destroying enemies, and transform into his victims.";
                generalInfo[4] = "Over time, you will learn more. This is just Training. The battle will end in victory when you complete the 3 tasks indicated in the upper right corner.";
                nextButtonText.text = "Next";
                advisorNameText.text = "Archivist Agnotius";
            }
            else
            {
                generalInfo[0] = "В архивах Храма Гроссмейстера написано, что многое в нашем мире почти как в таинственных \"Шахматах\". Шесть фигур-бойцов ходят только определенным образом и никак иначе.";
                generalInfo[1] = "Не знаю может это и так, но видов бойцов у Черной орды шесть.\n" +
                    "Подконтрольный вам Белый герой стоит к вам спиной. В ваш ход вы видите те клетки куда он может походить.";
                generalInfo[2] = "Стороны ходят по очереди. Сначала ходит Белый герой, а потом все вражеские фигуры, которые могут его атаковать со своей позиции. Остальные фигуры просто стоят без движения.";
                generalInfo[3] = "Белый герой намного сильнее своих врагов. Он может вынести много ударов, способен восстанавливать здоровье уничтожая врагов, трансформироваться в своих жертв.";
                generalInfo[4] = "Со временем вы узнаете еще много нового. Это всего лишь Обучение. Бой завершится победой когда вы выполните 3 задания указанных в верхнем правом углу.";
                nextButtonText.text = "Далее";
                advisorNameText.text = "Агноций";
            }
            
           

        }
        
       
    }

    


}
