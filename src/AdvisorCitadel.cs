/*
 * Supplies the Citadel advisor's English or Russian texts to the base Advisor, which calls this
 * override from Start and UpdateAdvise before showing any tip. Only the tip texts, the next-button
 * caption and the advisor's name are set here; paging and panel movement stay in the base class.
 */
using UnityEngine;
using UnityEngine.UI;

//Советник цитадели. Используются постоянно в управлении
public class AdvisorCitadel : Advisor
{
    public override void SetConstantStrings()
    {
        // The array is sized from the inspector value, but indices 0 to 2 are written, so
        // numberOfStartTips must be at least 3 or the assignments throw.
        generalInfo = new string[numberOfStartTips];
        // Even language values pick English and odd values pick Russian, so for example 2 also
        // gives English.
        if (Store.LANGUAGE % 2 == 0)
        {
            generalInfo[0] = "Welcome to the Citadel.\nThis is the heart of our kingdom. Key buildings are located here, including the Temple of the White Grandmaster, where your humble servant lives.";
            generalInfo[1] = "Key buildings will help in your fight against the Black Horde. There are three left, but we will build new ones. Key buildings can be improved. Postulates are used to improve buildings.";
            generalInfo[2] = "Pay attention to the special building\n\"Merchant's shop\".\nIt cannot be upgraded, but at the Merchant you can call on the service of various clans of Whitehills and follow the course of the conflict on their behalf.";
            nextButtonText.text = "Next";
            advisorNameText.text = "Archivist Agnotius";
        }
        else
        {
            generalInfo[0] = "Добро пожаловать в Цитадель.\nЭто сердце нашего королевства. Здесь расположены ключевые постройки включая Храм Белого гроссмейстера, где обитает ваш покорный слуга.";
            generalInfo[1] = "Ключевые постройки помогут в вашей борьбе с Черной ордой. Их осталось три, но мы построим новые. Ключевые постройки можно улучшать. Для улучшения построек используются Постулаты.";
            generalInfo[2] = "Обратите внимание на особую постройку\n\"Лавка Торговца\".\nЕе не улучшить, но здесь вы сможете призывать на службу различные кланы Белогорья и с следить за ходом конфликта от их лица.";
            nextButtonText.text = "Далее";
            advisorNameText.text = "Архивариус Агноций";
        }
    }
}
