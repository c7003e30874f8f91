/*
 * Keeps a filth value between 0 and 100 and blends a fill image toward it over one second.
 * StartFilthChange changes the value and restarts the blend, and Update draws it each frame. The
 * percent text and player colour are set only when the blend ends. LimitFlith clamps the value and
 * handles reaching 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class Filth : MonoBehaviour
{
    [SerializeField] private Image filthImage; //выведение граници грязи
    private float accumulatedFilth; //физическая величина грязи
    [SerializeField] private Text filthPercentText; //выведеине числа грязи В ПРОЦЕНТАХ
    [SerializeField] private PlayerColor playerColor; //голова меняет цвет
    private GameManager gameManager;


    private void Start()
    {
        gameManager = GetComponent<GameManager>();
    }
    private float startTime;
    private bool inProgress;
    private float targetedFilth;
    private float basicFilth;

    void Update()
    {
        if(inProgress)
        {
            // The divisor sets a one-second blend; factor may exceed 1 on the last frame, so the
            // exact target is redrawn.
            float factor = (Time.time - startTime) / 1.0f;
            float temp = (1.0f - factor) * basicFilth + factor * targetedFilth;
            Display(temp);
            if (factor >= 1.0f)
            {
                Display(targetedFilth);
                filthPercentText.text = accumulatedFilth.ToString() + "%";
                playerColor.SetColor(accumulatedFilth/100);
                inProgress = false;
            }
        }
    }


    public void StartFilthChange(int n) //вызов из игрока
    {
        if (!inProgress)
        {
            basicFilth = accumulatedFilth;
            accumulatedFilth = LimitFlith(accumulatedFilth + n);
            targetedFilth = accumulatedFilth;
            startTime = Time.time;
            inProgress = true;
        }
        else
        {
            accumulatedFilth = LimitFlith(accumulatedFilth + n);
            // Starting from the bar's current fill avoids a jump: if it shows 0.4 midway from 20
            // to 60, the new blend starts at 40.
            basicFilth = filthImage.fillAmount * 100;
            targetedFilth = accumulatedFilth;
            startTime = Time.time;
        }
        
    }

    private void Display(float aF)
    {
        filthImage.fillAmount = aF / 100;
    }


    private float LimitFlith(float aFt) //тут проводятся конечные проверки: проигрыш/победа
    {
        if(aFt >=100)
        {
            // E.g. 90 plus 15 is 105: with SECOND_CHANCE the flag is spent and 25 returned,
            // otherwise the game ends at 100.
            if (gameManager.SECOND_CHANCE)
            {
                gameManager.SECOND_CHANCE = false;
                return 25;
            }
            else
            {
                gameManager.EndGameActivity();
                return 100;
            }
        }
        
        if (aFt < 0)
            return 0;
        return aFt;
    }

}
