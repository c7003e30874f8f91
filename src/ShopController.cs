using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the Merchant's shop (scene 2): the three tabs, the figure set on show and the summoning
/// of its clan for Glory Points. Sits on the carrier of all sets, beside ShopCameraMover.
/// </summary>
public class ShopController : MonoBehaviour
{
    [SerializeField] private ShopReflector shopReflector;
    [Header("Вкладки: 0 скайбоксы, 1 фигуры, 2 клетки")]
    [Tooltip("Подсветка вкладок, по одной на вкладку")]
    [SerializeField] private GameObject[] highlightImages;
    [SerializeField] private GameObject skyboxesPanel;
    [SerializeField] private GameObject chessmenPanel;
    [SerializeField] private GameObject deckCarrier;
    [Header("Наборы фигур")]
    [Tooltip("Наборы фигур, индекс равен индексу набора (клана)")]
    [SerializeField] private SetController[] sets;
    [SerializeField] private Image clanBannerImage;

    private ShopCameraMover shopCameraMover;
    private int activeIndex;
    private int[] shopButOpened = new int[3];

    /// <summary>
    /// Summoning price by the type of the clan's native building: castle, obelisk, academy.
    /// </summary>
    private readonly int[] summonPrices = new int[] { 250, 500, 750 };

    private void Start()
    {
        shopCameraMover = GetComponent<ShopCameraMover>();
        // The shop opens on the chessmen tab with the clan that serves now.
        activeIndex = Store.FIGURE_SET_INDEX;
        shopReflector.UpdatePlayerInfo();
        SHOP_BUT_OPENED = new int[] { 0, 1, 0 };
        DeactivateAllNoNeeded();
        HighLightImage(1);
        EnableChessmenSet();
    }

    /// <summary>
    /// The set whose figures are on show; its row of Store.figureSex gives their voices.
    /// </summary>
    public int ACTIVE_INDEX => activeIndex;

    /// <summary>
    /// The clan of the set on show (clans are keyed by figure set index).
    /// </summary>
    public int ACTIVE_INDEX_SET => activeIndex;

    public int[] SHOP_BUT_OPENED { get => shopButOpened; set => shopButOpened = value; }

    public void DeactivateAllNoNeeded()
    {
        // A figure looked at closely gets its neighbours back before its set is hidden.
        shopCameraMover.TurnOnNeighbours();
        skyboxesPanel.SetActive(false);
        chessmenPanel.SetActive(false);
        sets[activeIndex].gameObject.SetActive(false);
        deckCarrier.SetActive(false);
    }

    public void HighLightImage(int n)
    {
        for (int i = 0; i < highlightImages.Length; i++)
        {
            highlightImages[i].SetActive(i == n);
        }
    }

    public void EnableSkyboxesChoice()
    {
        skyboxesPanel.SetActive(true);
    }

    public void EnableChessmenSet()
    {
        chessmenPanel.SetActive(true);
        sets[activeIndex].gameObject.SetActive(true);
        sets[activeIndex].Recolor();
        clanBannerImage.sprite = ChessClansKeeper.GetClanBanner(activeIndex);
        shopReflector.DysplaySetName(0, ConstantRepository.GetTextConstantShop(9) + ChessClansKeeper.instanse.DIC_CLANS[activeIndex].clanName);
        // The clan that serves now needs no payment; any other is summoned for its price.
        if (activeIndex == Store.FIGURE_SET_INDEX)
            shopReflector.DysplayButtonText(0, "");
        else
            shopReflector.DysplayButtonText(1, SummonPrice(activeIndex).ToString());
    }

    public void EnableDeck()
    {
        deckCarrier.SetActive(true);
    }

    /// <summary>
    /// Arrows of the chessmen tab: step 1 shows the next set, -1 the previous one, round the list.
    /// </summary>
    public void ChangeSet(int step)
    {
        DeactivateAllNoNeeded();
        activeIndex = (activeIndex + step + sets.Length) % sets.Length;
        EnableChessmenSet();
    }

    /// <summary>
    /// The select or buy button: summons the clan on show if the Glory Points are enough.
    /// </summary>
    public void SelectButtonClicked()
    {
        if (activeIndex == Store.FIGURE_SET_INDEX) return;
        int price = SummonPrice(activeIndex);
        if (Store.AVAILABLE_GP < price)
        {
            AudioRepository.Disagreement();
            return;
        }
        Store.AVAILABLE_GP -= price;
        Store.FIGURE_SET_INDEX = activeIndex;
        Store.instanse.SaveD();
        AudioRepository.PlaySound("BuySound");
        shopReflector.UpdatePlayerInfo();
        shopReflector.DysplayButtonText(0, "");
    }

    /// <summary>
    /// Control of the clan's native height halves the price.
    /// </summary>
    private int SummonPrice(int n)
    {
        ClanDefinition clanDefinition = ChessClansKeeper.instanse.DIC_CLANS[n];
        int price = summonPrices[ChessClansKeeper.instanse.DIC_DOMAINS[clanDefinition.domenCoors].buildingIndex];
        if (Store.instanse.owner[clanDefinition.domenCoors.y, clanDefinition.domenCoors.x] == 0) price /= 2;
        return price;
    }
}
