/*
 * Fills and shows a clan detail panel while the pointer is over this element, and hides it when
 * the pointer leaves. The clan is read from the shop's ACTIVE_INDEX_SET at each hover, so the
 * panel follows the current shop selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClanBannerButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [Header("Поля с текстами вспомогательной панели клана")]
    [SerializeField] protected Text clanNameText;
    [SerializeField] Text clanDomainText;
    [SerializeField] protected Text clanAbilityText;
    [SerializeField] Text clanDiscountText;
    [SerializeField] Image clanImage;
    [SerializeField] ShopController shopController;
    [SerializeField] protected GameObject clanDetailsPanel;
    int clanIndex;
    protected ClanDefinition clanDefinition;
    BuildingDefinition buildingDefinition;
    protected int language;

    /// <summary>
    /// Stores Store.LANGUAGE modulo 2 for derived classes; the method is virtual so they can extend
    /// it.
    /// </summary>
    public virtual void Start()
    {
        language = (Store.LANGUAGE) % 2;
    }

    public virtual void OnPointerEnter(PointerEventData eventData)
    {
        clanIndex = shopController.ACTIVE_INDEX_SET;
        // The clan's domenCoors key selects its domain building, whose buildingIndex also picks
        // the label text placed before the domain name.
        clanDefinition = ChessClansKeeper.instanse.DIC_CLANS[clanIndex];
        buildingDefinition = ChessClansKeeper.instanse.DIC_DOMAINS[clanDefinition.domenCoors];
        clanNameText.text = ConstantRepository.GetTextConstantClanBanner(3) + clanDefinition.clanName + ConstantRepository.GetTextConstantClanBanner(4);
        clanDomainText.text = ConstantRepository.GetTextConstantClanBanner(7) + ConstantRepository.GetTextConstantClanBanner(buildingDefinition.buildingIndex) + buildingDefinition.Name;
        clanAbilityText.text = clanDefinition.clanDescription;
        clanImage.sprite = ChessClansKeeper.GetClanIllustration(clanIndex);
        // The discount line wraps that same domain label between texts 5 and 6.
        clanDiscountText.text = ConstantRepository.GetTextConstantClanBanner(5) + ConstantRepository.GetTextConstantClanBanner(buildingDefinition.buildingIndex) + buildingDefinition.Name + ConstantRepository.GetTextConstantClanBanner(6);
        clanDetailsPanel.SetActive(true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        clanDetailsPanel.SetActive(false);
    }
}
