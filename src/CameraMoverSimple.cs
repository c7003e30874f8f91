using UnityEngine;
using Cinemachine;
using System.Collections;

/// <summary>
/// Скрипт, перемещения камер от белых фигур к черным и обратно
/// </summary>
public class CameraMoverSimple : MonoBehaviour
{
    [SerializeField]
    private Transform basicCameraTransform;
    [SerializeField]
    private CinemachineImpulseSource source;
    [SerializeField]
    private float xBasic = -4f;
    [SerializeField]
    private GameObject mainOverviewVC, heroCamera;
    private bool overallView;
    private Camera mainCam;
    private string soundName;
    [Tooltip("Указать ссылку на трансформу Точки интереса")]
    [SerializeField]
    private Transform targetTransform;
    private bool accentNeed;
    private GameManager gameManager;
    private float yCorrection;

    private void Start()
    {
        mainCam = Camera.main;
        gameManager = GetComponent<GameManager>();
    }

    /// <summary>
    /// Установка первой камеры в начале боя
    /// </summary>
    /// <param name="enemyPos">Координаты босса</param>
    public void SetFirstCamera(Vector2Int enemyPos)
    {
        // The boss cell is turned into world space: y is the column and x is the line, at 1.1
        // units per cell, with the x offset taken from xBasic. For example, (2,3) with xBasic -4
        // gives (-0.7, 2.7, 0.2).
        basicCameraTransform.position = new Vector3(xBasic + enemyPos.y * 1.1f, 2.7f, enemyPos.x * 1.1f - 2);
        // The flag is read later by Overview, so the delayed call switches the overview camera on
        // here and off after Defeat or Win.
        overallView = true;
        Invoke("Overview", 1.0f);
    }

    /// <summary>
    /// Переход на вторую камеру, вид сверху
    /// </summary>
    private void Overview()
    {
        mainOverviewVC.SetActive(overallView);
    }

    /// <summary>
    /// Переход к камере белого героя, в случае его поражения
    /// </summary>
    /// <param name="heroPos">Координаты белого героя</param>
    public void Defeat(Vector2Int heroPos)
    {
        overallView = false;
        // Same mapping with a fixed -4 offset. The camera is also tilted down 15 degrees to face
        // the defeated hero.
        basicCameraTransform.SetPositionAndRotation(new Vector3(-4 + heroPos.y * 1.1f, 2.7f, heroPos.x * 1.1f - 2), Quaternion.Euler(new Vector3 (15,0,0)));
        Invoke("Overview", 0.5f);
    }

    /// <summary>
    /// Переход к камере белого героя в случае победы
    /// </summary>
    /// <param name="heroPos">Координаты белого героя</param>
    public void Win(Vector2Int heroPos)
    {
        overallView = false;
        basicCameraTransform.position = new Vector3(-4 + heroPos.y * 1.1f, 2.7f, heroPos.x * 1.1f - 2);
        Invoke("Overview", 0.5f);
    }

    /// <summary>
    /// Включение камер, следующие за шахматной фигурой
    /// </summary>
    public void HeroMoves()
    {
        heroCamera.SetActive(true);
    }

    /// <summary>
    /// Отключение камер, следующие за шахматной фигурой
    /// </summary>
    public void HeroStop()
    {
        heroCamera.SetActive(false);
    }

    public void EarthShake()
    {
        // The shake follows the direction the main camera is currently looking.
        source.GenerateImpulse(mainCam.transform.forward);
    }

    /// <summary>
    /// This only stores the target point, the height and the sound. The camera moves later, when
    /// StartMakingAccent is called, and ACCENT_NEED reports that one is pending.
    /// </summary>
    public void RememberKeyTransform(Transform tF, float yCor, string sName)
    {
        targetTransform.position = tF.position;
        accentNeed = true;
        yCorrection = yCor;
        soundName = sName;
    }

    public bool ACCENT_NEED
    {
        get
        {
            return accentNeed;
        }
    }

    public void StartMakingAccent()
    {
        AudioRepository.PlaySound(soundName);
        StartCoroutine(MakingAccent());
    }


    /// <summary>
    /// The camera is placed 2 units behind the target at the stored height. The overview is hidden
    /// for 4 seconds and then shown again, and 3 seconds after that the turn passes back to the
    /// player. The move is therefore held for 7 seconds.
    /// </summary>
    IEnumerator MakingAccent()
    {
        Vector3 cameraPos = targetTransform.position;
        cameraPos.y = yCorrection;
        cameraPos.z -= 2;
        basicCameraTransform.position = cameraPos;
        mainOverviewVC.SetActive(false);
        yield return new WaitForSeconds(4);
        mainOverviewVC.SetActive(true);
        yield return new WaitForSeconds(3);
        accentNeed = false;
        gameManager.GiveMoveToPlayer();
    }
}
