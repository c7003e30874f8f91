/*
 * Drives the pre-level intro screen. Awake builds a language-by-level table of intro text objects.
 * Start activates the entry for the current language and level, opens the curtains, sets the fonts
 * and button labels, and picks the chapter image. The button handlers close the curtains and, one
 * second later, either load scene 1 with the chosen difficulty stored in Store.EASE_GAME or return
 * to scene 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class Intro : MonoBehaviour, IFontChanger
{
    [SerializeField]
    private GameObject curtains;
    private Animator animCurtains;
    [SerializeField]
    private Button normalButton;
    private GameObject[,] introTexts;
    [SerializeField]
    private GameObject[] englisIntroText;
    [SerializeField]
    private GameObject[] russianIntroText;

    [SerializeField]
    private Sprite[] levelStartImages;
    [SerializeField]
    private UnityEngine.UI.Image chapterImage;

    [Header("Блок смены шрифта")]
    [SerializeField]
    protected Font[] possibleFonts;
    [SerializeField]
    protected Text[] allTextOnCanvas;
    protected int languageNumber;

    private string[] generalInfo;

    [Header("Блок текстов на кнопках")]
    [SerializeField]
    private Text easyButText;
    [SerializeField]
    private Text normalButText;
    [SerializeField]
    private Text citadelButText;
    private void Awake()
    {
        // Row 0 holds the English objects and row 1 the Russian ones. russianIntroText needs at
        // least as many entries as englisIntroText, and Store.CURRENT_LEVEL must be below that
        // length when Start indexes the table.
        introTexts = new GameObject[2, englisIntroText.Length];
        for(int i=0; i< englisIntroText.Length; i++)
        {
            introTexts[0, i] = englisIntroText[i];
            introTexts[1,i]=russianIntroText[i];
        }
    }

    public void ChangeFont()
    {
        foreach (Text s in allTextOnCanvas)
            s.font = possibleFonts[languageNumber%2];
    }

    private void SetConstantString()
    {
        generalInfo = new string[3];
        languageNumber = Store.LANGUAGE % 2;
        if (languageNumber == 0)
        {
            generalInfo[0] = "Easy";
            generalInfo[1] = "Normal";
            generalInfo[2] = "Citadel";
        }
        else
        {
            generalInfo[0] = "Легко";
            generalInfo[1] = "Нормально";
            generalInfo[2] = "Цитадель";
        }
    }

    void Start()
    {
        introTexts[Store.LANGUAGE % 2, Store.CURRENT_LEVEL].SetActive(true);
        animCurtains = curtains.GetComponent<Animator>();
        animCurtains.SetBool("open", true);
        // SetConstantString must run before ChangeFont because it sets languageNumber, which
        // ChangeFont reads.
        SetConstantString();
        ChangeFont();
        easyButText.text = generalInfo[0];
        normalButText.text = generalInfo[1];
        // The normal-difficulty button is enabled here only once more than five campaign wins are
        // stored, e.g. 6; otherwise it keeps its inspector state.
        if (Store.CAMPAIGN_WINS > 5)
             normalButton.interactable=true;
        citadelButText.text=generalInfo[2];
        SetChapterImage();
    }

    private void SetChapterImage()
    {
        // Level 0 uses a random illustration; other levels index levelStartImages directly by
        // level number.
        if (Store.CURRENT_LEVEL == 0)
            chapterImage.sprite = ChessClansKeeper.GetRandomIllustration();
        
        else
            chapterImage.sprite = levelStartImages[Store.CURRENT_LEVEL];
    }

    public void DelayedLoad(bool easy)
    {
        AudioRepository.PlaySound("ButtonClick");
        if (easy)
        {
            Store.EASE_GAME = true;
        }
        else
            Store.EASE_GAME = false;
        animCurtains.SetBool("close", true); // запуск анимации закрывания занавеса в предзагрузке
        // The string must match the LoadLevel method name for Invoke to find it.
        Invoke("LoadLevel", 1f); // задержка для проигрывания анимации (закрывания занавеса) перед загрузкой уровня
    }

    public void DelayedBackToCitadel()
    {
        AudioRepository.PlaySound("ButtonClick");
        animCurtains.SetBool("close", true); // запуск анимации закрывания занавеса в предзагрузке
        Invoke("BackToCitadel", 1f); // задержка для проигрывания анимации (закрывания занавеса) перед загрузкой уровня
    }

    private void LoadLevel()
    {
        Observer.FixStart(1);
        SceneManager.LoadScene(1); // Загрузка уровня под номером 1
    }

    public void BackToCitadel()
    {
        SceneManager.LoadScene(5);
    }
}
