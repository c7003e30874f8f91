/*
 * Shows shop state in UI Text fields and icon objects: player stats read from Store, localized
 * labels from ConstantRepository, and item names and button captions passed in by callers. Awake
 * applies the font for the stored language before Start writes the figure names and back-button
 * label. Callers choose a target with a numeric code in DysplaySetName and DysplayButtonText, and
 * an unmatched code changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShopReflector : MonoBehaviour, IPlayerPanelReflector
{
    [Header("Блок панели игрока")]
    [SerializeField] Text postulateValueText;
    [SerializeField] Text unusedGloryValueText;
    [SerializeField] Text playerNameText;
    [Header("Другие части интерфейса")]
    [SerializeField] Text selectButtonText;
    [SerializeField] Text backButtonText;
    [SerializeField] Text activeSetNameText;
    [SerializeField] Text[] figureNamesText;
    [SerializeField] Text darkSelectButtonText;
    [SerializeField] Text lightSelectButtonText;
    [SerializeField] Text activeDarkCellNameText;
    [SerializeField] Text aciveLightCellNameText;
    [Header("Ссылки на иконки Очков славы рядом с кнопками покупки")]
    [SerializeField] GameObject midleSelectGP_Image;
    [SerializeField] GameObject darkSelectGP_Image;
    [SerializeField] GameObject lightSelectGP_Image;
    [Header("Блок смены шрифтов")]
    [SerializeField] Font[] possibleFonts;
    [SerializeField] Text[] allTextOnCanvas;
    /// <summary>
    /// Copied from Store.LANGUAGE once in Awake and used as an index into possibleFonts, so it must
    /// be below that array's length.
    /// </summary>
    private int languageNumber;
    private void Awake()
    {
        languageNumber = Store.LANGUAGE;
        ChangeFont();
    }

    /// <summary>
    /// Uses the cached languageNumber, so calling this again after Store.LANGUAGE changes still
    /// applies the font chosen in Awake.
    /// </summary>
    public void ChangeFont()
    {
        foreach (Text text in allTextOnCanvas)
            text.font = possibleFonts[languageNumber];
    }
    private void Start()
    {
        DysplayFigireNames();

        backButtonText.text = ConstantRepository.GetTextConstantShop(3);
    }
    public void UpdatePlayerInfo()
    {
        postulateValueText.text = Store.POSTULATES.ToString();
        unusedGloryValueText.text = Store.AVAILABLE_GP.ToString();
        playerNameText.text = Store.PLAYER_NAME;
    }
    /// <summary>
    /// The code picks the label: 0 is the figure set, 1 the dark cell and 2 the light cell.
    /// </summary>
    public void DysplaySetName(int n, string setName)
    {
        switch (n)
        {
            case 0: //предмет фигуры
                activeSetNameText.text = setName;
                break;
            case 1: //темная лицевая клетка
                activeDarkCellNameText.text = setName;
                break;
            case 2: //светлая лицевая клетка
                aciveLightCellNameText.text = setName;
                break;
        }
    }
    private void DysplayFigireNames()
    {
        // This needs at least six entries in figureNamesText, because it writes indices 0 through
        // 5.
        for (int i = 0; i < 6; i++)
            figureNamesText[i].text = ConstantRepository.GetFigureName(i);
    }
    public void DysplayButtonText(int n, string price)
    {
        // Even codes show the plain select caption, ignore price and hide the glory-point icon.
        // Odd codes append price to the purchase caption and show the icon. For example, n = 3
        // with price "50" gives the dark button shop text 1 followed by "50".
        switch (n)
        {
            case 0: //основная кнопка (клавиша 6, окошко 0)
                selectButtonText.text = ConstantRepository.GetTextConstantShop(0)+
                    "     "; //с иконкой ОС обычным методом не получается
                //скрыть иконку ОС
                midleSelectGP_Image.SetActive(false);
                break;
            case 1: //основная кнопка (клавиша 6, окошко 0), за покупку
                selectButtonText.text = ConstantRepository.GetTextConstantShop(1) + price;
                midleSelectGP_Image.SetActive(true);
                break;
            case 2: //основная кнопка для темной лицевой клетки
                darkSelectButtonText.text = ConstantRepository.GetTextConstantShop(0);
                darkSelectGP_Image.SetActive(false);
                break;
            case 3: //за покупку для темной лицевой клетки
                darkSelectButtonText.text = ConstantRepository.GetTextConstantShop(1) + price;
                darkSelectGP_Image.SetActive(true);
                break;
            case 4: //основная кнопка для светлой лицевой клетки
                lightSelectButtonText.text = ConstantRepository.GetTextConstantShop(0);
                lightSelectGP_Image.SetActive(false);
                break;
            case 5: //за покупку для светлой лицевой клетки
                lightSelectButtonText.text = ConstantRepository.GetTextConstantShop(1) + price;
                lightSelectGP_Image.SetActive(true);
                break;
        }
    }
}
