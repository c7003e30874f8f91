using UnityEngine;
using UnityEngine.UI;

//Советник интерфейса. Принимает настройки от ключевых окон. Принимает команды контроллером советника.
public class Advisor : MonoBehaviour
{
    //Внутриигровой индекс советника
    //0 - интро
    //1 - цитадель
    //2 - склон
    //3 - кампания (заготовка)
    [SerializeField] protected int advisorIndex;    //Внутриигровой индекс советника
    /// <summary>
    /// Must be at least the number of tips SetConstantStrings fills; it sizes generalInfo.
    /// </summary>
    [SerializeField] protected int numberOfStartTips;
    [SerializeField] protected Text tipText;
    [SerializeField] protected Text nextButtonText;
    [SerializeField] protected Text advisorNameText;
    [SerializeField] protected AnimationCurve animationCurve;
    //Позиции панели в выдвинутом и задвинутом состоянии
    [SerializeField] protected Vector2[] panelPositions = new Vector2[] { new Vector2(170f, -140f), new Vector2(-180f, -140f) };

    protected string[] generalInfo;
    /// <summary>
    /// Next tip index, equal to the count already shown; saved per advisor in Store.ADVISES.
    /// </summary>
    protected int currentTipNumber;
    protected bool opened;                          //Открыта ли панель совета
    protected bool moving;                          //Движется ли панель совета
    protected RectTransform rectTransform;          //Трансформ панели совета
    protected Vector2 startPos, finishPos;          //Начальная и конечная точка движения совета
    protected Vector2 currentPos;                   //Текущая точка движения совета
    protected float startTime;                      //Момент начала движения совета
    protected float timeToovercome = 1.5f;          //Время за которое совет пройдёт путь из одной точки в другую;
    protected float u, uT;                          //И линейный и нелинейны коэффициенты пройденного пути

    //При загрузке уровня
    public virtual void Start()
    {
        //Cчитываем трансформ панели
        rectTransform = GetComponent<RectTransform>();
        // Strings must exist before the saved index reads them; once all tips were seen, the panel
        // stays hidden on load.
        SetConstantStrings();
        currentTipNumber = Store.ADVISES[advisorIndex];
        if (currentTipNumber < numberOfStartTips)
        {
            //Устанавливаем текст
            tipText.text = generalInfo[currentTipNumber];
            // Invoke finds ShowPanel by name, so renaming it silently drops the slide-in. This tip
            // is saved only on NextTip.
            currentTipNumber++;
            //Выдвигаем Панель с советом
            Invoke("ShowPanel", 2f);
        }
    }

    //Установка констант
    public virtual void SetConstantStrings()
    {
        generalInfo = new string[numberOfStartTips];
        // LANGUAGE 0 selects English, any other value Russian.
        if (Store.LANGUAGE == 0)
        {
            generalInfo[0] = "Hello. My name is Agnotius. I am an archivist at the Temple of the White Grandmaster.\nI want to help you figure out how to save Whitehills from the Black Horde's claims.";
            generalInfo[1] = "If you wish, introduce yourself in the field on the left.\nAnd select your avatar by clicking on the portrait in the upper left corner.";
            generalInfo[2] = "You have to control the figures of White heroes.\nThey are much stronger than their enemies. And they have a number of advantages.";
            generalInfo[3] = "I recommend that you go through the Tutorial first. It is completely safe and will help you get used to it faster.\nTo complete the Tutorial, you need to press the corresponding button in the menu.";
            generalInfo[4] = "If you are confident in your abilities, we can immediately proceed to the Citadel.\nTo do this, press the menu button \"Campaign\".";
            nextButtonText.text = "Next";
            advisorNameText.text = "Archivist Agnotius";
        }
        else
        {
            generalInfo[0] = "Здравствуйте. Меня зовут Агноций. Я архивариус Храма Белого гроссмейстера.\nЯ хочу помочь разобраться как вам спасти Белогорье от притязаний Черной орды.";
            generalInfo[1] = "Если желаете представьтесь в поле слева.\nИ выберете ваш аватар нажав на портрет в верхнем левом углу.";
            generalInfo[2] = "Вам предстоит управлять фигурами Белых героев.\nОни значительно сильнее своих врагов. И обладают рядом преимуществ.";
            generalInfo[3] = "Я рекомендую вам сперва пройти Обучение. Это полностью безопасно и поможет освоится быстрее.\nЧтобы пройти обучение нужно нажать соответствующую кнопку в меню.";
            generalInfo[4] = "Если вы уверены в своих силах мы можем сразу проследовать в Цитадель.\nДля этого нужно нажать кнопку меню \"Кампания\".";
            nextButtonText.text = "Далее";
            advisorNameText.text = "Архивариус Агноций";
        }
    }

    //Алгоритм движения
    public virtual void Update()
    {
        //Если панель двигается
        if (moving)
        {
            //Определяем пройденный путь
            u = (Time.time - startTime) / timeToovercome;
            //Изменяем наклон линейного пути
            uT = animationCurve.Evaluate(u);
            //Перемещаем совет в соответствии с пройденным путём
            currentPos = (1 - uT) * startPos + uT * finishPos;
            // Example: 0.75 s into the 1.5 s move gives u = 0.5. The curve must reach 1, or moving
            // never clears and clicks stay ignored.
            rectTransform.anchoredPosition = currentPos;
            //Если движение закончено считаем, что конечное положение достигнуто
            if (uT >= 1)
            {
                // Snapping removes any overshoot of the curve's last sample.
                rectTransform.anchoredPosition = finishPos;
                moving = false;
            }
        }
    }

    //Показать панель с советом
    protected void ShowPanel()
    {
        // Each call reverses direction: showing slides from index 0 to 1, hiding slides back.
        if (!opened)
        {
            //Кнопка нажата впервые
            startPos = panelPositions[0];
            finishPos = panelPositions[1];
            opened = true;
        }
        else
        {
            //Кнопка нажата второй раз
            startPos = panelPositions[1];
            finishPos = panelPositions[0];
            opened = false;
        }
        startTime = Time.time;
        moving = true;
    }

    //Показать следующий совет
    public void NextTip()
    {
        //Игнорировать событие если совет в процессе показа
        if (moving) return;
        //Если сообщения показаны не все
        if (currentTipNumber < numberOfStartTips)
        {
            //Устанавливаем следующий текст
            tipText.text = generalInfo[currentTipNumber];
            currentTipNumber++;
            AudioRepository.PlaySound("ButtonClick");
        }
        else
        {
            // After the last tip a click slides the panel away; the count is saved either way.
            ShowPanel();
            AudioRepository.PlaySound("BuySound");
        }
        //Обновляем информацию об отображённых советах
        Store.ADVISES[advisorIndex] = currentTipNumber;
    }

    //Показать последний совет
    public void UpdateAdvise()
    {
        //Устанавливаем константы
        SetConstantStrings();
        //Текущий текст
        if (currentTipNumber > 0)
        {
            // Re-shows the last tip in the rebuilt language: the counter points one past it.
            currentTipNumber--;
            tipText.text = generalInfo[currentTipNumber];
            currentTipNumber++;
        }
        else
        {
            // At zero nothing was shown, so tip 0 appears without being counted.
            tipText.text = generalInfo[currentTipNumber];
        }
    }

    //Обновление совета
    public void RefreshAdvise()
    {
        // Resets only the in-memory counter; Store.ADVISES keeps its value until NextTip runs.
        currentTipNumber = 0;
    }
}
