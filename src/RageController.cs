/*
 * Tracks a rage state that lets guards keep their turn for a limited number of steps. ActivateRage
 * starts it and shows the flame and, if set, the vignette. Each DecreaseRage followed by
 * CheckTurnTransmission spends one step. The check ends rage, and hides the effects, as soon as
 * the level is not exactly one below the previous check or has reached zero.
 */
using UnityEngine;

public class RageController : MonoBehaviour
{
    [Tooltip("Ссылка на пылающее пламя")]
    [SerializeField]
    private GameObject indicator;

    [Tooltip("Ссылка на Виньетку Ярости, которая будет плавно набирать/терять цвет")]
    [SerializeField]
    private GameObject rage_PP_Carrier;

    private VolumeMover volumeMover;


    /// <summary>
    /// Number of rage steps; figure set 18 raises it to 7.
    /// </summary>
    private int rageTimesLimit = 5;
    private int rageLevel;
    private int expectedRage;

    private bool rage;

    void Start()
    {
        if (Store.FIGURE_SET_INDEX == 18)
        {
            rageTimesLimit = 7; 
        }
        // The vignette is optional; volumeMover stays null without it, so every later use is
        // guarded.
        if(rage_PP_Carrier != null)
        {
            volumeMover = rage_PP_Carrier.GetComponent<VolumeMover>();
            rage_PP_Carrier.SetActive(false);
        }
    }

    public bool RAGE
    {
        get { return rage; }
    }

    public void ActivateRage()
    {
        // expectedRage starts one below the level, so the check succeeds only after exactly one
        // DecreaseRage call.
        rageLevel = rageTimesLimit;
        expectedRage = rageTimesLimit - 1;
        rage = true;
        indicator.SetActive(true);
        if (rage_PP_Carrier != null)
        {
            rage_PP_Carrier.SetActive(true);
            volumeMover.ActivePostion(true);
        }
    }
    
    public void DecreaseRage()
    {
        rageLevel--;
    }

    //метод для того, чтобы интерфейс определил для каждого охранника прерывать ли уменьшение его счетчика очереди.
    public bool CheckTurnTransmission()
    {
        // Returns false to stop the turn handover while rage continues. With limit 5 the checks
        // see levels 4, 3, 2 and 1 and return false four times; at level 0 rage ends. A check
        // without a DecreaseRage call before it also ends rage.
        if (!rage)
        {
            //i.e. не была активирована ярость
            return true;
        }
        else //иначе
        {
            if (rageLevel == expectedRage && rageLevel != 0)
            {
                expectedRage -= 1;
                return false;
            }
            else
            {
                rage = false;
                indicator.SetActive(false);
                if (volumeMover != null)
                {
                    volumeMover.ActivePostion(false);
                }
                return true;
            }
        }
    }
}
