/*
 * Holds a small set of weapon slots, shows each slotted weapon's icon and price, and spends player
 * energy when a slot is used. Awake picks the slot count from cellsLimit and fills every slot with
 * WeaponType.none, and Start then puts a block sprite on the icon cells past that count.
 * TryAddWeaponToBandolier fills the first empty slot. UseWeapon checks the index, the slot and the
 * player's energy, shows a card, empties the slot unless cursedTome is set, and raises
 * Observer.OnBonusUsed. PURIFY_READY passes its value to the PurifyController found on the same
 * object in Awake, so it must not be set before Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bandolier : MonoBehaviour
{
    [SerializeField] private Text[] preparedWeaponPriceText;
    WeaponType[] weapons;
    [SerializeField] Transform[] bandolierCells;
    CardController cardController;
    [SerializeField] Image[] iconImages;
    [SerializeField] PlayerHunter playerHunter;
    PurifyController purifyController;
    [SerializeField] VitalityImageAnim vitalityImageAnim;
    bool purifyReady;
    int currentActiveCells;
    /// <summary>
    /// Indexed by Store.TEMPLES[7] + 2: a value of 0 gives index 2 and 3 cells, and a value of 3
    /// gives index 5 and 6 cells.
    /// </summary>
    readonly int[] cellsLimit = { 2, 2, 3, 4, 5, 6, 6, 6 };
    int magicInfluxBonus;
    bool cursedTome;
    public bool CURSED_TOME { get => cursedTome; set => cursedTome = value; }
    /// <summary>
    /// Write-only bonus added to every weapon's applicationPrice, both in the shown price text and
    /// in the cost UseWeapon charges; price texts already on screen change only when their slot is
    /// next redrawn.
    /// </summary>
    public int MAGIC_INFLUX { set => magicInfluxBonus = value; }
    public bool PURIFY_READY { get => purifyReady; set { purifyReady = value; purifyController.FullFillImage(value); } }
    void Awake()
    {
        purifyController = GetComponent<PurifyController>();
        cardController = GetComponent<CardController>();
        currentActiveCells = cellsLimit[Store.TEMPLES[7] + 2];
        // The array is exactly as long as the active cell count, so the bounds checks on
        // weapons.Length in UseWeapon and the indexer are checks against active cells.
        weapons = new WeaponType[currentActiveCells];
        for (int i = 0; i < currentActiveCells; i++)
        {
            weapons[i] = WeaponType.none;
        }
    }

    void SetBlockImageAtSomeCells() {
        // Runs from icon 5 down to the first inactive cell, so with 3 active cells icons 5, 4 and
        // 3 get the block sprite; with 6 or more the body never runs.
        for(int i = 5, j = currentActiveCells - 1; i > j; i--) {
            iconImages[i].sprite = Store.instanse.IconSprites[16];
        }
    }

    private void Start()
    {
        SetBlockImageAtSomeCells();
        if (Store.CURRENT_LEVEL == 0)
        {
            purifyController.DelayedStart();
        }
    }

    /// <summary>
    /// Puts the weapon in the lowest-index empty slot; when every slot is full, k stays -1 and the
    /// weapon is dropped without any UI change.
    /// </summary>
    public void TryAddWeaponToBandolier(WeaponType wt)
    {
        int k = -1;
        for (int i = 0; i < currentActiveCells; i++)
        {
            if (weapons[i] == WeaponType.none)
            {
                weapons[i] = wt;
                k = i;
                break;
            }
        }
        if (k > -1)
        {
            UpdateBandolier(k, true);
        }
    }
    /// <summary>
    /// With show set, draws the weapon's sprite at full opacity with its current price; otherwise
    /// it shows sprite 0 at one-third alpha and clears the price.
    /// </summary>
    void UpdateBandolier(int n, bool show)
    {
        if (show)
        {
            iconImages[n].sprite = Store.instanse.IconSprites[Store.instanse.DICT_DEFS[weapons[n]].spriteIndex];
            iconImages[n].color = Color.white;
            preparedWeaponPriceText[n].text = (Store.instanse.DICT_DEFS[weapons[n]].applicationPrice + magicInfluxBonus).ToString();
        }
        else
        {
            iconImages[n].sprite = Store.instanse.IconSprites[0];
            iconImages[n].color = new Color(1, 1, 1, 0.33f);
            preparedWeaponPriceText[n].text = "";
        }
    }
    public void ShowCard(Vector2 pos, int sideIndex, WeaponType wt)
    {
        cardController.DysplayCard(pos, sideIndex, wt);
    }
    /// <summary>
    /// Returns the weapon that was used, or WeaponType.none on any refusal; the ref colours are
    /// changed to the dimmed look only when the slot is actually emptied.
    /// </summary>
    public WeaponType UseWeapon(int n, ref Color basicColor, ref Color highlightedColor)
    {
        if (n > weapons.Length - 1)
        {
            AudioRepository.Disagreement();
            return WeaponType.none;
        }
        int price = Store.instanse.DICT_DEFS[weapons[n]].applicationPrice + magicInfluxBonus;
        if (weapons[n] != WeaponType.none)
        {
            // The comparison is strict, so energy must be greater than the price: a price of 5
            // with 5 energy is refused.
            if (price < playerHunter.ENERGY)
            {
                // Shows the cost as a negative floating number at the cell's world position.
                playerHunter.CreateFloatingScore(-price, bandolierCells[n].position);
                ShowCard(bandolierCells[n].position, 0, weapons[n]);
                WeaponType returnedWt = weapons[n];
                //если проклятый пергамент то не очищать.
                if (!cursedTome)
                {
                    // When cursedTome is set, none of this runs, so the same weapon stays in the
                    // slot and can be used again.
                    weapons[n] = WeaponType.none;
                    basicColor = new Color(1, 1, 1, 0.33f);
                    highlightedColor = new Color(0.849f, 0.849f, 0.849f, 0.333f);
                    UpdateBandolier(n, false);
                }
                // Raised whether or not the slot was emptied, after the slot update.
                Observer.OnBonusUsed(returnedWt);
                return returnedWt;
            }
            else
            {
                // Not enough energy: besides the sound, the vitality image blinks to point at the
                // missing resource.
                AudioRepository.Disagreement();
                vitalityImageAnim.StartBlinking();
                print("Не хватает энергии на использование бонуса");
                return WeaponType.none;
            }
        }
        else
        {
            AudioRepository.Disagreement();
            return WeaponType.none;
        }
    }
    /// <summary>
    /// Read-only slot lookup; any index past the last active cell reads as WeaponType.none.
    /// </summary>
    public WeaponType this[int k]
    {
        get
        {
            if (k > weapons.Length - 1)
            {
                return WeaponType.none;
            }
            return weapons[k];
        }
    }
}
