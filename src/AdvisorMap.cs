/*
 * Fills the advisor tips for the campaign map. The five texts cover the map colours, sector
 * difficulty, buildings that bring passive income, collecting that income and starting an attack.
 * Only SetConstantStrings is overridden, so when and how the tips appear comes from the inherited
 * Advisor code. That code reads generalInfo and the button and name labels set here.
 */
using UnityEngine;
using UnityEngine.UI;


public class AdvisorMap: Advisor
{
    
    public override void SetConstantStrings()
    { 
        // Builds a fresh array on each call, replacing any earlier one. Five entries are written,
        // so numberOfStartTips must be at least five or the indexing throws.
        generalInfo = new string[numberOfStartTips];
        // Even values give English and odd ones Russian, so 0, 2 or 4 give English. A negative odd
        // value yields -1, which is not 0, so it also gets Russian.
        if (Store.LANGUAGE % 2 == 0) //english
        {
            generalInfo[0] = "This is a map of Whitehills.\n" +
                "The black sectors are controlled by the Horde, and the colorful ones by our kingdom. Your task with the help of White heroes is to make the map bright and free as before the war.";
            generalInfo[1] = "Different sectors have different dangers." +
                " The deeper a sector is in enemy territory, the stronger the horde guards it." +
                " The height and tint of black indicate the difficulty of capturing.";
            generalInfo[2] = "Of particular interest are the heights with buildings. Controlled heights periodically bring you passive income. " +
                "Capturing heights with buildings is the most difficult part of the campaign.";
            generalInfo[3] = "When a building has brought resources, a special indicator appears above it. " +
                "Select a sector with a building and click \"Use\" to get your income.";
            generalInfo[4] = "In order to start an attack on the Black Horde, select any black sector on the border with your possessions" +
                " and click \"Capture\".";
            // Labels are set in the same branch as the tips, so the panel buttons follow the
            // chosen language.
            nextButtonText.text = "Next";
            advisorNameText.text = "Archivist Agnotius";
        }
        else
        {
            generalInfo[0] = "Это карта Белогорья.\n" +
                "Черные сектора контролируются Ордой, а разноцветные нашим королевством. Ваша задача с помощью Белых героев сделать карту яркой и свободной как до войны.";
            generalInfo[1] = "Разные сектора имеют разную опасность." +
                " Чем глубже во вражеской территории расположен сектор тем более сильная орда его охраняет." +
                " Высота и оттенок черного цвета указывают на сложности захвата.";
            generalInfo[2] = "Особый интерес представляют высоты с постройками. Подконтрольные высоты периодически приносят вам пассивный доход. " +
                "Захват высот с постройками наиболее сложная часть кампании.";
            generalInfo[3] = "Когда постройка принесла ресурсы над ней появляется специальный индикатор.\n" +
                "Выберете сектор с постройкой и нажмите \"Освоить\", чтобы получить свой доход.";
            generalInfo[4] = "Для того чтобы начать атаку на Черную орду выберете любой черный сектор на границе с вашими владениями" +
                " и нажмите \"Захватить\".";
            nextButtonText.text = "Далее";
            advisorNameText.text = "Архивариус Агноций";
        }

    }

}
