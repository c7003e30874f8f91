using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

/// <summary>
/// Base menu: opens the curtain on start, wires the name input on scene 0, and delays every scene
/// change one second to play the curtain close.
/// </summary>
public class MainMenu : MonoBehaviour
{
    [Tooltip("Указать ссылки на тексты которые должны изменить размер в главном меню после выбора языка")]
    [SerializeField]
    TextSizeAdjusterMainMenu[] textSizeAdjusterMainMenus;
    [SerializeField]
    protected GameObject curtains;
    protected Animator animCurtains;

    [SerializeField]
    private GloryReflector gloryReflector;
    [SerializeField]
    private InputField inputField;

    private int languageNumber;
    private Scene scene;

    private string[,] constantText = new string[,]
            {
            {
                "Challenger"
            },
            {
                "Претендент"
            }
            };

    protected int nextSceneindex;


    /// <summary>
    /// Protected Awake runs for subclasses too, so animCurtains is ready before any Start override.
    /// </summary>
    protected void Awake()
    {
        animCurtains = curtains.GetComponent<Animator>();
    }

    public virtual void Start()
    {
        animCurtains.SetBool("open", true); // запуск анимации открывания занавеса перед загрузкой уровня
        languageNumber = Store.LANGUAGE;
        scene = SceneManager.GetActiveScene();

        if (scene.buildIndex == 0)
        {

            inputField.onEndEdit.AddListener(ChangeName);  //слушаем событие изменения в инпуте
            gloryReflector.ChangeOnlyLanguageNameFont();
            gloryReflector.Display(1);

        }
        else if (scene.buildIndex == 5)
        {
            gloryReflector.Display(2);
        }


    }

    /// <summary>
    /// Если не задано константным методом по умолчанию передает старт в следующий уровень
    /// </summary>
    public virtual void DelayedStart()
    {
        AudioRepository.PlaySound("ButtonClick");

        animCurtains.SetBool("close", true); // запуск анимации закрывания занавеса в предзагрузке
        Invoke("StartGame", 1f); // задержка для проигрывания анимации (закрывания занавеса) перед загрузкой уровня
        // ENEMY_LEVEL is 2 on campaign level 0 and 0 on every other level.
        Store.CURRENT_LEVEL = Store.CAMPAIGN_LEVEL;
        if (Store.CURRENT_LEVEL == 0)
            Store.ENEMY_LEVEL = 2;
        else
            Store.ENEMY_LEVEL = 0;

        Store.DEADLINE = 10000;
        nextSceneindex = 3;
    }
    /// <summary>
    /// Вариативная функция стартует с заданного сцены. Параметры В Store должны быть предуставновлены.
    /// </summary>
    /// <param name="index"></param>
    public void DelayedStart(int index)
    {
        // Index 3 runs the full campaign setup only, which plays the click and schedules StartGame.
        if (index == 3) //чтобы если что вызвался полноценный старт кампании
        {
            DelayedStart();
            return;
        }

        AudioRepository.PlaySound("ButtonClick");
        nextSceneindex = index;
        animCurtains.SetBool("close", true); // запуск анимации закрывания занавеса в предзагрузке
        Invoke("StartGame", 1f); // задержка для проигрывания анимации (закрывания занавеса) перед загрузкой уровня
    }

    public virtual void StartGame()
    {
       
        // Reads nextSceneindex when the delayed call fires, so the last DelayedStart before then
        // wins.
        Observer.FixStart(nextSceneindex);
        // Scene 4 forces a retreat on level 1 in easy mode with a deadline of 150; any other scene
        // clears RETREAT.
        if (nextSceneindex==4)
        {
            Store.CURRENT_LEVEL = 1;
            Store.RETREAT = true;
            Store.EASE_GAME = true;
            Store.DEADLINE = 150;
        }
        else Store.RETREAT = false;
         

        SceneManager.LoadScene(nextSceneindex);

    }

    public void ChangeLanguage()
    {
        AudioRepository.PlaySound("ButtonClick");
        // Counter only grows; readers reduce it with % 2, e.g. 0 → 1 → 2 toggles English, Russian,
        // English.
        languageNumber++;
        Store.LANGUAGE = languageNumber;
        gloryReflector.ChangeOnlyLanguageNameFont();
        gloryReflector.Display(1);
        ChessClansKeeper.instanse.CreateDictionaries();
        Store.instanse.RenameByLanguage();
        // Set after Display(1) ran, so those labels come from the previous ConstantRepository
        // language.
        ConstantRepository.LANGUAGE = Store.LANGUAGE;
        ChangeMainMenuFontSizes();
    }

    public void DelayedExit()
    {
        AudioRepository.PlaySound("ButtonClick");
        animCurtains.SetBool("close", true); // запуск анимации закрывания занавеса в предзагрузке
        // Saves before the delay so the data is written even if quitting ends the process at once.
        Store.instanse.SaveD();
        Invoke("Exit",1);
        // задержка для проигрывания анимации (закрывания занавеса) перед загрузкой уровня
    }

    public  void Exit()
    {
        Application.Quit();
        Application.Quit();
    }


    public void ChangeName(String name)
    {
        Store.PLAYER_NAME = name;
        gloryReflector.UpdatePlayerInfo();
    }

    public void ChangeMainMenuFontSizes()
    {
        foreach (TextSizeAdjusterMainMenu c in textSizeAdjusterMainMenus)
            c.ChangeFontSize();
    }
}
