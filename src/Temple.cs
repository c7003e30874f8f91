/*
 * Makes a citadel building interactive. Hovering lights it and shows its name tooltip through
 * TempleNameController; clicking opens its panel through CitadelController. Pointer-down and hover
 * are ignored during sabotage or while a panel is open, and hover also waits for the camera to
 * stop. The selected flag keeps the lights on after the mouse leaves, until PanelClosed is called.
 */
using UnityEngine;

public class Temple : MonoBehaviour
{
    [Tooltip("Уникальный индекс храма влияет на очень многое")]
    [SerializeField] int templeNumber = 0;
    [Tooltip("Главный контроллер Цитадели")]
    [SerializeField] CitadelController citadelController;
    [Tooltip("Управляем анимацией камеры")]
    [SerializeField] protected CameraMover cameraMover;
    [Tooltip("Контроллер всплывающей подсказки Храма")]
    [SerializeField] protected TempleNameController templeNameController;
    [Tooltip("Дополнительные Источники света включаемые при наведении мыши")]
    [SerializeField] protected GameObject[] additionalLights;
    [Tooltip("Источники света на здание по умолчанию")]
    [SerializeField] protected GameObject defaultLight;
    [Tooltip("Восклицательный знак над Храмом")]
    [SerializeField] protected GameObject excalamtionSign;
    protected Camera mainCam;
    bool selected;

    /// <summary>
    /// The exclamation sign stays only while this temple's Store.TEMPLES state is -1 or lower.
    /// </summary>
    protected void Start()
    {
        if (Store.TEMPLES[templeNumber] > -1)
        {
            excalamtionSign.SetActive(false);
        }
        mainCam = Camera.main;
    }

    /// <summary>
    /// The tooltip is hidden before the panel opens, and selected makes OnMouseExit leave the
    /// lights on.
    /// </summary>
    public virtual void OnMouseDown()
    {
        if (!Store.SABOTAGE && !citadelController.PANEL_OPENED)
        {
            selected = true;
            templeNameController.DeActivateTempleImage();
            citadelController.OpenTemplePanel(templeNumber);
        }
    }

    protected void OnMouseEnter()
    {
        if (!Store.SABOTAGE && !citadelController.PANEL_OPENED)
        {
            if (!cameraMover.MOVING)
            {
                // Hovering dismisses the exclamation sign, and nothing here turns it back on.
                excalamtionSign.SetActive(false);
                Vector2 templeBackPosition = mainCam.WorldToScreenPoint(transform.position);
                templeNameController.ActivateTempleImage(templeNumber, templeBackPosition);
                ChangeLight(true);
            }
        }
    }

    protected void OnMouseExit()
    {
        if (!selected)
        {
            templeNameController.DeActivateTempleImage();
            ChangeLight(false);
        }
    }

    /// <summary>
    /// True swaps the default light for the additional ones; false restores it.
    /// </summary>
    protected void ChangeLight(bool activate)
    {
        defaultLight.SetActive(!activate);
        for (int i = 0; i < additionalLights.Length; i++)
        {
            additionalLights[i].SetActive(activate);
        }
    }

    public void PanelClosed()
    {
        selected = false;
        ChangeLight(false);
    }
}
