/*
 * Shows the copycat success chance on the map as a short percentage and two fill images, and shows
 * a hint panel with the breakdown while the pointer is over it. The total is the sum of a
 * temple-dependent probability from FieldConstruct and both entries of Store.COPYCAT_EFFECTIVNESS.
 * Start computes that total, fills the hint texts from the raw fraction, and only then rounds the
 * total into a percentage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CopycatIndicatorPanel : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{   
    /// <summary>
    /// Row 0 holds English labels and row 1 Russian; the row is chosen by Store.LANGUAGE modulo 2.
    /// </summary>
    readonly string[,] constantText = new string[,]{
        {"Storytelling effect:", "The effect of success on the Hunt:", "The effect of the development of the Inn:", "Copycat Attack Success Chance:", "Copycat Efficiency"},
        {"Эффект от раскрытия истории:", "Эффект от успехов на Охоте:", "Эффект от развития Трактира:","Шанс успешной атаки Подражателя:", "Эффективность Подражателей"}
    }
    
    ;
    // Панелька на карте маленькаякартинка и текст
    [Header("Блок связанный со статической картинкой на карте")]
    [SerializeField] private Image huntEffectivnessImage;
    [SerializeField] private Image innEffectivnessImage;
    [SerializeField] private Text overallShortText;

    // Панелька всплывающая. Два типа текста. Картинка пуста
    [Header("Блок связанный со всплывающей картинкой")]
    [SerializeField] private Text storyEffectivnessNameText;
    [SerializeField] private Text huntEffectivnesNameText;
    [SerializeField] private Text innEffectivnessNameText;
    [SerializeField] private Text overallEffectivnessNameText;
    [SerializeField] private Text storyEffectivnessValueText;
    [SerializeField] private Text huntEffectivnessValueText;
    [SerializeField] private Text innEffectivnessValueText;
    [SerializeField] private Text overallEffectivnessValueText;
    [SerializeField] private Text hintPanelNameText;
    [SerializeField] private Text hintPanelOverallEffectText;
    
    [Header("Вспомогательное")]
    [SerializeField] private FieldConstruct fieldConstruct;
    [SerializeField] private GameObject hintPanel;
    private float overallEffectivness;
    private float temp;
    private int languageNumber;
    void Start(){
        // The probability table is indexed by the copycat temple count plus two.
        overallEffectivness = fieldConstruct.CopycatWinProbability[Store.TEMPLES[(int)Job.Copycat]+2] + Store.COPYCAT_EFFECTIVNESS[0] + Store.COPYCAT_EFFECTIVNESS[1];
        SetTextOnHintPanel();
        // The hunt image fills to the share of the total that does not come from the story entry,
        // and the inn image fills to the temple share.
        temp = Store.COPYCAT_EFFECTIVNESS[1] / overallEffectivness;
        huntEffectivnessImage.fillAmount = 1 - temp;
        innEffectivnessImage.fillAmount = fieldConstruct.CopycatWinProbability[Store.TEMPLES[(int)Job.Copycat]+2] / overallEffectivness;
        // Must run after SetTextOnHintPanel, because it overwrites the fraction with its rounded
        // percentage.
        DysplayEffectivnes();
    }
    private void DysplayEffectivnes()
    {
        // Rounds to one decimal place of a percent: 0.1234 becomes 123.4, rounds to 123, and
        // dividing by 10 gives 12.3.
        overallEffectivness = Mathf.Round(overallEffectivness*1000f) / 10f;
        overallShortText.text = overallEffectivness.ToString() + "%";
    }
    private void SetTextOnHintPanel()
    {
        languageNumber = Store.LANGUAGE % 2;
        hintPanelNameText.text = constantText[languageNumber, 4];
        hintPanelOverallEffectText.text = (Mathf.Round(overallEffectivness* 1000f)/10f).ToString() + "%";
        storyEffectivnessNameText.text = constantText[languageNumber, 0];
        huntEffectivnesNameText.text = constantText[languageNumber, 1];
        innEffectivnessNameText.text = constantText[languageNumber, 2];
        overallEffectivnessNameText.text = constantText[languageNumber, 3];
        storyEffectivnessValueText.text = (Store.COPYCAT_EFFECTIVNESS[1] * 100f).ToString() + "%";
        huntEffectivnessValueText.text = (Mathf.Round(Store.COPYCAT_EFFECTIVNESS[0]*1000f)/10f).ToString() + "%";
        innEffectivnessValueText.text = (fieldConstruct.CopycatWinProbability[Store.TEMPLES[(int)Job.Copycat]+2] * 100f).ToString() + "%";
    }

    /// <summary>
    /// After Start this holds the rounded percentage, not the fraction.
    /// </summary>
    public float OVERALL_EFFECTIVNES => overallEffectivness;
    public void OnPointerEnter(PointerEventData eventData)
    {
        hintPanel.SetActive(true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        hintPanel.SetActive(false);
    }
}
