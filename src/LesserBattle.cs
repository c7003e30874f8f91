/*
 * Shows a win or defeat screen chosen by Store.LESSER_WIN, then moves on to scene 6 without input.
 * Start schedules BackToMap after 4.5 seconds. BackToMap calls MainMenu.DelayedStart(6), which
 * closes the curtains and loads scene 6 one second later, about 5.5 seconds after Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class LesserBattle : MainMenu,IFontChanger
{
    [SerializeField]
    private Text summuryText;
    [SerializeField]
    private GameObject[] situations;
    [SerializeField]
    private Material defeatMaterial;

    /// <summary>
    /// Rows are languages (0 English, 1 Russian); column 0 is the win text and column 1 the defeat
    /// text, both picked with Store.LANGUAGE % 2.
    /// </summary>
    private string[,] constantText = new string[,]
        {
            {
            "The Copycat overcame\n" +
            "all obstacles and " +
            "was able\n" +
            "to capture the sector"
            ,
            "The Copycat could not\n" +
            "withstand resistance and " +
            "lost\n" +
            "to the superior forces of the Horde"
            }

            ,
            {
            "Подражатель\n"+
            "преодолел все препятствия и " +
            "смог\n" +
            "самостоятельно захватить сектор"
            ,
            "Подражатель не смог\n"+
            "выдержать сопротивления и "+
            "проиграл\n" +
            "превосходящим силам Орды"
            }
        };

    [Header("Блок смены шрифта")]
    [SerializeField]
    protected Font[] possibleFonts;
    [SerializeField]
    protected Text[] allTextOnCanvas;

    public override void Start()
    {
        animCurtains.SetBool("open", true);
        Invoke("BackToMap", 4.5f);
        ChangeFont();
        if (Store.LESSER_WIN)
        {
            situations[0].SetActive(true);
            summuryText.text= constantText[Store.LANGUAGE % 2, 0];
            
        }
        else
        {
            // On defeat the scene skybox is replaced with defeatMaterial before the defeat
            // situation is shown.
            RenderSettings.skybox = defeatMaterial;
            situations[1].SetActive(true);
            summuryText.text = constantText[Store.LANGUAGE % 2, 1];

        }
    }


    public void ChangeFont()
    {
        foreach (Text s in allTextOnCanvas)
            s.font = possibleFonts[Store.LANGUAGE % 2];
    }

    private void BackToMap()
    {
        DelayedStart(6);
    }
}
