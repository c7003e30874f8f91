using UnityEngine;

/// <summary>
/// Temple of the Grandmaster: frescoes covering the chapters of the story are cracked and cleared
/// with the Revelations won on Black Queens; a cleared fresco opens its chapter for reading.
/// </summary>
public class TempleController : MonoBehaviour
{
    [SerializeField] private TempleReflector templeReflector;
    [Tooltip("Спрайты трещин: 0 целая фреска, далее все сильнее")]
    [SerializeField] private Sprite[] crackSprites;
    [Tooltip("Закрытые фрески, по одной на главу")]
    [SerializeField] private GameObject[] freskas;
    [Tooltip("Панель с текстом открытой главы")]
    [SerializeField] private GameObject storyPanel;
    [Tooltip("Пыль, осыпающаяся с фрески при ударе")]
    [SerializeField] private RectTransform dustEffect;

    /// <summary>
    /// Revelations a fresco costs; they are paid on the blow that removes it.
    /// </summary>
    private readonly int freskaPrice = 3;
    /// <summary>
    /// Each opened chapter inspires the Copycats by this much (shown as 1 % on the map).
    /// </summary>
    private readonly float storyEffect = 0.01f;
    private int[] blows;

    private void Start()
    {
        blows = new int[freskas.Length];
        // Frescoes of chapters opened before stay cleared.
        for (int i = 0; i < freskas.Length; i++)
        {
            freskas[i].SetActive(Store.OPENED_CHAPTERS[i] == 0);
        }
        templeReflector.DelayedStart(Store.ACCUMULATED_REVELATIONS);
    }

    public void ChapterButtonClicked(int n)
    {
        if (Store.OPENED_CHAPTERS[n] == 1)
        {
            templeReflector.ChangeStoryText(n);
            storyPanel.SetActive(true);
        }
        else
        {
            AudioRepository.Disagreement();
        }
    }

    /// <summary>
    /// A fresco stays while fewer Revelations are kept than it costs. Otherwise each blow cracks it
    /// one sprite further, and the blow after the last crack removes it, pays its price and opens
    /// its chapter.
    /// </summary>
    public FreskaStatus CanIClearFreska(int n, Vector2 freskaPosition, out int crackIndex)
    {
        crackIndex = 0;
        if (Store.ACCUMULATED_REVELATIONS < freskaPrice) return FreskaStatus.remains;
        dustEffect.anchoredPosition = freskaPosition;
        dustEffect.gameObject.SetActive(false);
        dustEffect.gameObject.SetActive(true);
        blows[n]++;
        if (blows[n] < crackSprites.Length)
        {
            crackIndex = blows[n];
            return FreskaStatus.crashes;
        }
        Store.ACCUMULATED_REVELATIONS -= freskaPrice;
        Store.OPENED_CHAPTERS[n] = 1;
        Store.COPYCAT_EFFECTIVNESS[1] += storyEffect;
        Store.instanse.SaveD();
        templeReflector.UpdateRevilations(Store.ACCUMULATED_REVELATIONS);
        return FreskaStatus.removed;
    }

    public Sprite GetCrackSprite(int n)
    {
        return crackSprites[n];
    }
}
