/*
 * Positions a temple name tooltip at a screen point and picks a background image by temple index.
 * It then hides that same background later.
 */
using UnityEngine;
using UnityEngine.UI;

public class TempleNameController : MonoBehaviour
{
    [Tooltip("Перечислить большие и малые фоновые картинки так как названия ХРАМОВ могут быть разного размера")]
    [SerializeField] GameObject[] backgroundImages;
    [Tooltip("Всплывающая посдказка")]
    [SerializeField] GameObject templeNameGo;
    [Tooltip("Текст названия храма во всплывающей подсказке")]
    [SerializeField] Text templeNameText;
    int currentTempleIndex;
    RectTransform rectTrans;

    /// <summary>
    /// Caches the tooltip's RectTransform, so ActivateTempleImage must not run before Start.
    /// </summary>
    void Start()
    {
        rectTrans = templeNameGo.GetComponent<RectTransform>();
    }

    public void ActivateTempleImage(int templeIndex, Vector2 position)
    {
        // States -2 and -1 show generic text 11 with background 0. Every other temple index needs
        // its own backgroundImages entry.
        if (Store.TEMPLES[templeIndex] == -2 || Store.TEMPLES[templeIndex] == -1)
        {
            templeNameText.text = ConstantRepository.GetTextConstantCitadel(11);
            currentTempleIndex = 0;
        }
        else
        {
            templeNameText.text = ConstantRepository.GetTempleName(templeIndex);
            currentTempleIndex = templeIndex;
        }

        rectTrans.position = position;
        // The index is kept so DeActivateTempleImage turns off this same background.
        backgroundImages[currentTempleIndex].SetActive(true);
        templeNameGo.SetActive(true);
    }

    public void DeActivateTempleImage()
    {
        backgroundImages[currentTempleIndex].SetActive(false);
        templeNameGo.SetActive(false);
    }
}
