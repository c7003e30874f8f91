using UnityEngine;

/// <summary>
/// Специально для меню выбора цели (будет использоваться только тогда, когда будет ссылка на сектор с целью)
/// </summary>
public class SecondaryMenu : MainMenu
{
    #region Specific fields
    private int linesToOvercome;                    // Длина линии

    private Vector2 targetSectorCoor;               // Координаты сектора-цели

    private ReflectorBuilding reflectorBuilding;    // Ссылка на репортер
    #endregion

    #region Setter-getters
    /// <summary>
    /// Ссылка на длину линии
    /// </summary>
    public int LINES_TO_OVERCOME { set => linesToOvercome = value; }

    /// <summary>
    /// Ссылка на цель
    /// </summary>
    public Vector2 TARGET_SECTOR_COOR { set => targetSectorCoor = value; }
    #endregion

    #region Start()
    /// <summary>
    /// Opens the curtains and caches ReflectorBuilding, which DelayedStart needs.
    /// </summary>
    public override void Start()
    {
        animCurtains.SetBool("open", true);
        reflectorBuilding = GetComponent<ReflectorBuilding>();
    }
    #endregion

    #region DelayedStart()
    public override void DelayedStart()
    {
        // Проверка на блокировку активности в случае сюжетного окна
        if (reflectorBuilding.ButtonsBlocked)
            return;

        animCurtains.SetBool("close", true);
        // Scene loading waits one second so the curtain-closing animation can play.
        Invoke("StartGame", 1);

        // Звук
        AudioRepository.PlaySound("ButtonClick");
        #region Установки для выбранного Штурма

        // Level 0 is the mode whose mission text is built from DEADLINE, so the line length set
        // through LINES_TO_OVERCOME becomes the deadline.
        Store.CURRENT_LEVEL = 0;
        Store.DEADLINE = linesToOvercome;
        Store.TARGET_COORS = targetSectorCoor;

        // Set after Invoke is queued, but still before StartGame runs a second later.
        nextSceneindex = 3;
        #endregion
    }

    /// <summary>
    /// Метод старта внутреннего Побега
    /// </summary>
    public void StartLesserBattle()
    {
        animCurtains.SetBool("close", true);
        Invoke("StartGame", 1);
        // A different scene index from DelayedStart; no Store fields are set for this mode.
        nextSceneindex = 7;
    }
    #endregion
}
