/*
 * Shows a floating name-and-description hint one second after a request, for a bandolier slot, a
 * special-bonus slot or a blessing type. Each Prepare method stops any pending show coroutine,
 * stores the position and what to describe, and starts a new coroutine. That coroutine fills the
 * texts from Store.instanse.DICT_DEFS and then activates floatingBonus. Both request kinds share
 * previousCoroutine, so a newer request of either kind replaces an older pending one.
 * DeactivateHint hides the hint and stops the pending show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SturmWeaponHint : MonoBehaviour
{
    [Tooltip("Укажите ссылку на носителя подсказки"), SerializeField]
    private GameObject floatingBonus;

    [Tooltip("Указать ту часть подсказки, которая нужна только для Бонусов умений"), SerializeField]
    private GameObject auxilary;

    [Space, SerializeField]
    private Reflector reflector;

    [Tooltip("Укажите ссылку на имя бонуса в подсказке"), SerializeField]
    private Text floatingBonusNameText;

    [Tooltip("Укажите ссылку на краткое описание бонуса в подсказке"), SerializeField]
    private Text floatingBonusShortDescriptionText;

    private RectTransform rectTransform;

    private WeaponDefinition weaponDefinition;

    [SerializeField]
    private Bandolier bandolier;

    private int previousSlot = -1;
    private Vector2 tempHintPos;
    private HintType hintType = HintType.especial;
    private IEnumerator previousCoroutine;


    void Start()
    {
        rectTransform = floatingBonus.GetComponent<RectTransform>();
    }

    public void PrepareHint(int slotNumber, Vector2 hintPos, HintType hT)
    {
        // Only the latest request may open the hint; otherwise a quick move across slots would
        // show a stale hint after its delay.
        if (previousCoroutine != null)
        {
            StopCoroutine(previousCoroutine);
        }

        tempHintPos = hintPos;

        hintType = hT;

        previousSlot = slotNumber;

        previousCoroutine = ShowHint();

        StartCoroutine(previousCoroutine);
    }

    public void DeactivateHint()
    {
        previousSlot = -1;
        floatingBonus.SetActive(false);
        // Stopping the coroutine keeps a hint that is still in its one-second wait from
        // reappearing after it has been hidden.
        StopCoroutine(previousCoroutine);
    }

    private IEnumerator ShowHint()
    {
        yield return new WaitForSeconds(1f);
        // The texts and position are set before activation, so the hint never appears with old
        // content.
        Dysplay();
        floatingBonus.SetActive(true);
    }

    private void Dysplay()
    {
        switch(hintType)
        {
            case HintType.weapon:
                // Weapon hints resolve the slot through the bandolier indexer to the key used in
                // DICT_DEFS.
                weaponDefinition = Store.instanse.DICT_DEFS[bandolier[previousSlot]];
                floatingBonusNameText.text = weaponDefinition.hisName;
                floatingBonusShortDescriptionText.text = weaponDefinition.hintShort;
                break;

            case HintType.especial:

                // Special hints map the slot number through DIC_WPS. Only slots 11–14 and 16–30
                // have entries, and the Dictionary indexer throws KeyNotFoundException for any
                // other.
                weaponDefinition = Store.instanse.DICT_DEFS[DIC_WPS[previousSlot]];
                floatingBonusNameText.text = weaponDefinition.hisName;
                floatingBonusShortDescriptionText.text = weaponDefinition.hintShort;

                break;
        }
        rectTransform.anchoredPosition = tempHintPos;
    }

    private WeaponType blessingType;

    private readonly Dictionary<int, WeaponType> DIC_WPS = new Dictionary<int, WeaponType>()
    {
      {11, WeaponType.postulates},
      {12, WeaponType.gloryPoints },
      {13, WeaponType.revelations },
      {14, WeaponType.dangerLevel },

      {16, WeaponType.corruption },
      {17, WeaponType.purify },
      {18, WeaponType.vitality },
      {19, WeaponType.patronage },

      {20, WeaponType.combo },
      {21, WeaponType.blockator },

      {22, WeaponType.modeEntrapment },
      {23, WeaponType.modeSpellbound },
      {24, WeaponType.modePsycho },
      {25, WeaponType.modeWarlock },

      {26, WeaponType.modeAcid },
      {27, WeaponType.modeSpecial },
      {28, WeaponType.modeCaches },
      {29, WeaponType.modeObstacles },
      {30, WeaponType.modeHostages },
    };

    public void PrepareBlessingHint(WeaponType bT, Vector2 hintPos)
    {
        if (previousCoroutine != null)
        {
            StopCoroutine(previousCoroutine);
        }

        blessingType = bT;

        tempHintPos = hintPos;

        previousCoroutine = ShowBlessingHint();

        StartCoroutine(previousCoroutine);
    }

    private IEnumerator ShowBlessingHint()
    {
        yield return new WaitForSeconds(1f);
        DysplayBlessingHint();
        floatingBonus.SetActive(true);
    }

    private void DysplayBlessingHint()
    {
        // Blessing hints use the stored type directly as the key, with no slot lookup.
        weaponDefinition = Store.instanse.DICT_DEFS[blessingType];
        floatingBonusNameText.text = weaponDefinition.hisName;
        floatingBonusShortDescriptionText.text = weaponDefinition.hintShort;
        rectTransform.anchoredPosition = tempHintPos;
    }

}
