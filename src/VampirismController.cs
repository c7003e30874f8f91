using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds up to 10 bites, drains the meter one bite at a time and switches the vignette off when no
/// bites remain.
/// </summary>
public class VampirismController : MonoBehaviour
{


    [Tooltip("Ссылка на интерфейсный индикатор оставшихся укусов")]
    [SerializeField] private GameObject vObj;

    [Tooltip("Ссылка на Виньетку вампиризма которая будет плавно набирать/терять цвет")]
    [SerializeField] private GameObject vampirism_PP_Carrier;
    private VolumeMover volumeMover;

    private int vMultiplicator = 1; //множитель
    [SerializeField]
    private Image vImage;
    private int biteCounter;

    // это для анимации
    bool decreasing;
    float dStyart; // стартовое значение
    float dFinal; // финальное значение
    float startTime; // в это время анимация началась
    void Start()
    {
        if (vampirism_PP_Carrier != null)
        {
            volumeMover = vampirism_PP_Carrier.GetComponent<VolumeMover>();
            vampirism_PP_Carrier.SetActive(false);            
        }
    }
    public void Activate() // рассчёт начального кол-ва укусов возможных и активация самого интерфейса
    {
        // Every activation refills to 10, so the meter fill below always starts full.
        biteCounter = 10; //1 раз будет 10;
        if (Store.FIGURE_SET_INDEX == 2) vMultiplicator = 3; // Мага
        else vMultiplicator = 2; // остальные
        DysplayBite(10); // максимально
        vObj.SetActive(true);
        vampirism_PP_Carrier.SetActive(true);
        volumeMover.ActivePostion(true);
    }
    /// <summary>
    /// Blends the fill from the old count to the new one over 0.5 seconds, e.g. from 7 to 6 gives
    /// 0.7 down to 0.6.
    /// </summary>
    private void Update() // для интерполяции
    {
        if (decreasing)
        {
            float progress = (Time.time - startTime) / 0.5f;
            float di = (1 - progress) * dStyart + progress * dFinal;
            DysplayBite(di);
            if (progress >= 1)
            {
                decreasing = false; // закончили уменьшение
                // The multiplier drops back to 1 only after the last bite has finished animating.
                if (biteCounter == 0)
                {
                    vMultiplicator = 1; // отключаем вампиризм и удаляем заливку экрана
                    vObj.SetActive(false);
                    volumeMover.ActivePostion(false);
                }  
            }
        }
    }
    public int BITE_COUNTER { get { return biteCounter; } }
    public void UseBite() // снаряд Иллоты попал в линию - вызывай
    {
        biteCounter--;
        StartDecrease();
    }
    /// <summary>
    /// Stays 1 while inactive, becomes 3 for set 2 and 2 for other sets after Activate.
    /// </summary>
    public int V_MULT { get { return vMultiplicator; } }
    // ИНТЕРПОЛЯЦИЯ ИЗМЕНЕНИЯ КОЛИЧЕСТВА УКУСОВ
    
    private void StartDecrease()
    {
        // Assumes exactly one bite was spent since the last decrease, so the start value is the
        // count plus one.
        dFinal = biteCounter;
        dStyart = biteCounter + 1;
        decreasing = true;
        startTime = Time.time;        
    }
    private void DysplayBite(float d)
    {
        vImage.fillAmount = d / 10;
    }


}
