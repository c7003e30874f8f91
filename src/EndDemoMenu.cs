/*
 * Shows the end-of-demo screen. On Start it opens the curtains inherited from MainMenu, switches
 * every listed text to the font for the current language, then fills the summary and quit-button
 * texts from a two-language table. Store.LANGUAGE % 2 selects both the font and the table row, so
 * any language value maps to row 0 or 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class EndDemoMenu : MainMenu,IFontChanger
{
    [SerializeField]
    private Text summuryText;
    [SerializeField]
    private Text exitButtonText;

    /// <summary>
    /// Rows are languages (0 English, 1 Russian) and columns are the summary (0) and the
    /// quit-button label (1); e.g. Store.LANGUAGE 3 reads row 1.
    /// </summary>
    private string[,] constantText = new string[,]
        {
            {
            "Thank you for trying\ndemo version of the game \"Grandmaster's Revenge\"."+"\n\n"
            +"We really hope that you got mostly positive impressions from our game." + "\n"
            + "The full version will offer you a greatly enhanced gaming experience." 
            +"\n\n"+"Come back and help the White Heroes stop the invasion" + "\n"
            + "of the Black Horde in Whitehills." + "\n" +
            " And for one thing, find out how this conflict began and how it will end."
            ,
             "Quit Game"
            }

            ,
            {
            "Благодарим вас за то, что вы опробовали"+"\n"
            +"демоверсию игры \"Месть Гроссмейстера\"."+"\n"+"\n"+
            "Очень надеемся, что вы получили в основном положительные впечатления от нашей игры."
            +" Полная версия предложит вам значительно расширенный игровой опыт."+"\n"+"\n"
            +"Возвращайтесь и помогите Белым героям остановить нашествие Черной орды на Белогорье."+
            " А за одно узнайте с чего начался и чем закончится этот конфликт."
            ,
                "Покинуть игру"
            }
        };

    [Header("Блок смены шрифта")]
    [SerializeField]
    protected Font[] possibleFonts;
    [SerializeField]
    protected Text[] allTextOnCanvas;

    /// <summary>
    /// Does not call base.Start, so the scene-index setup in MainMenu is skipped here; animCurtains
    /// is still assigned by MainMenu.Awake.
    /// </summary>
    public override void Start()
    {
        animCurtains.SetBool("open", true);
        ChangeFont();
        summuryText.text = constantText[Store.LANGUAGE % 2, 0];
        exitButtonText.text = constantText[Store.LANGUAGE % 2, 1];
    }

    public void ChangeFont()
    {
        foreach (Text s in allTextOnCanvas)
            s.font = possibleFonts[Store.LANGUAGE % 2];
    }
}
