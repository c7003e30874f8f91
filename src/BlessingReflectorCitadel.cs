using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tower blessing panel: the first stone offers three reserved blessings, and an upgrade offers
/// three more from the reserve.
/// </summary>
public class BlessingReflectorCitadel : MonoBehaviour {
    [Tooltip("Указать ссылку на весь Блок выбора Благословений")]
    [SerializeField] GameObject blessingBlock;
    [SerializeField] BlessingIconCitadel[] blessingIconCitadels;

    [Tooltip("Указать ссылку на имя панели вверху")]
    [SerializeField] Text panelInfoText;
    [SerializeField] GameObject resumeButton;
    Text resumeButtonText;

    List<WeaponType> selectedBlessings = new List<WeaponType>();
    List<WeaponType> tempReserv = new List<WeaponType>();
    string[] textConstant;

    // Распределить связи между игровыми объектами (правда в случае если они существуют)
    public void DelayedStart(string one, string two, string three) {
        // Инициализировать надпись соответсвующую кнопке выхода из башни (внутренняя и внешняя, 2 вида)
        textConstant = new string[2];
        // Index 0 is the panel title for building the tower, index 1 the title for upgrading it.
        textConstant[0] = one;
        textConstant[1] = two;

        // Ссылка на текст внутри кнопки Обратно. Инициализировать мануально
        resumeButtonText = resumeButton.GetComponentInChildren<Text>();
        // The third string goes straight onto the resume button's text instead of into the array.
        resumeButtonText.text = three;
    }

    // На случай не наведения мыши
    public void BuildTower() {
        for (int i = 0; i < 3; i++) {
            // While building, the icons ignore selection; upgrading turns selection back on.
            blessingIconCitadels[i].IGNORE_SELECTION = true;
        }

        resumeButton.SetActive(true);
        blessingBlock.SetActive(true);
        panelInfoText.text = textConstant[0];

        SelectFirstBlessing();
    }

    /// <summary>
    /// Собрат, если Игрок впервые положил камень в ячейку Башни,
    /// подготовить варианты (как правило, их 2)
    /// </summary>
    private void SelectFirstBlessing() {
        // This assigns the store's list itself, not a copy, so every RemoveAt below also shrinks
        // the store's reserve.
        tempReserv = Store.RESERVED_BLESSINGS;
        List<WeaponType> availableBlessings = Store.CURRENTLY_AVAILABLE_BLESSINGS;
        selectedBlessings.Clear();

        int n;
        // Needs at least three reserved blessings. All three offered blessings become available at
        // once and leave the reserve.
        for (int i = 0; i < 3; i++) {
            n = UnityEngine.Random.Range(0, tempReserv.Count);
            blessingIconCitadels[i].Set(this, tempReserv[n]);
            availableBlessings.Add(tempReserv[n]);
            tempReserv.RemoveAt(n);
        }
    }

    // На случай не наведения мыши
    public void UpgradeTower() {
        for (int i = 0; i < 3; i++) {
            blessingIconCitadels[i].IGNORE_SELECTION = false;
        }

        // The resume button is hidden on upgrade, so the panel can only be closed by picking a
        // blessing.
        resumeButton.SetActive(false);
        blessingBlock.SetActive(true);
        panelInfoText.text = textConstant[1];

        SelectSecondaryBlessings();
    }

    /// <summary>
    /// Собрать, если Игрок улучшает башню
    /// </summary>
    private void SelectSecondaryBlessings() {
        selectedBlessings.Clear();

        // The reserve is copied into selectedBlessings, so drawing three here leaves the reserve
        // intact until the player picks.
        tempReserv = Store.RESERVED_BLESSINGS;

        for (int i = 0; i < tempReserv.Count; i++) {
            selectedBlessings.Add(tempReserv[i]);
        }

        int n;
        for (int i = 0; i < 3; i++) {
            n = Random.Range(0, selectedBlessings.Count);
            blessingIconCitadels[i].Set(this, selectedBlessings[n]);
            selectedBlessings.RemoveAt(n);
        }
    }

    // Игрок выбрал новое Благословение (в любом случае)
    public void PlayerSelectThis(WeaponType wT) {
        // Only a blessing still in the reserve is moved into the available list, so repeated picks
        // of the same type add it once.
        for (int i = 0; i < tempReserv.Count; i++) {
            if (tempReserv[i] == wT) {
                // Игрок выбрал  определенное (wT) Благословени тепер
                // оно доступно в игре
                Store.CURRENTLY_AVAILABLE_BLESSINGS.Add(wT);

                // Запросило давнишнюю ссылку, больше не актуальную.
                tempReserv.RemoveAt(i);
                break;
            }
        }

        for (int i = 0; i < 3; i++) {
            // Passing null resets each icon's hover state before the panel is hidden.
            blessingIconCitadels[i].OnPointerExit(null);
        }

        blessingBlock.SetActive(false);
    }

    /// <summary>
    /// Логика кнопки Обратно / Выйти 
    /// </summary>
    public void CloseBlessingBlock() {
        AudioRepository.PlaySound("ButtonClick");
        blessingBlock.SetActive(false);
    }
}
