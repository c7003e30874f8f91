/*
 * Fills the clan banner, herald beast and illustration images from the clan at
 * Store.FIGURE_SET_INDEX, then runs the base Start; on pointer enter it writes the clan name in
 * quotes and the clan description into the details panel and shows it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClanBannerIcon : ClanBannerButton
{
    [Header("Ссылки на спрайты специально для сцены Боя")]
    [SerializeField] private Image bannerSprite;
    [SerializeField] private Image heraldBeastSprite;
    [SerializeField] private Image clanIllustration;

    public override void Start()
    {
        // clanDefinition is set before base.Start runs, so the base start-up sees the current
        // clan.
        clanDefinition = ChessClansKeeper.instanse.DIC_CLANS[Store.FIGURE_SET_INDEX];
        bannerSprite.sprite = ChessClansKeeper.GetClanBanner(Store.FIGURE_SET_INDEX);
        heraldBeastSprite.sprite = ChessClansKeeper.GetHeraldikBeast(Store.FIGURE_SET_INDEX);
        clanIllustration.sprite = ChessClansKeeper.GetClanIllustration(Store.FIGURE_SET_INDEX);
        base.Start();
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        // language picks the row: column 0 opens the quote and column 1 closes it around clanName,
        // so language must be 0 or 1.
        clanNameText.text = possibleBuildings[language, 0] + clanDefinition.clanName + possibleBuildings[language, 1];
        clanAbilityText.text = clanDefinition.clanDescription;
        clanDetailsPanel.SetActive(true);
    }

    private string[,] possibleBuildings = new string[,] { { "Сlan \"", "\"" }, { "Клан \"", "\"" } };
}
