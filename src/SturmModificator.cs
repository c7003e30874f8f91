/*
 * Keeps a persistent singleton that holds ten battle modifier flags and picks a modifier set for
 * each province. ChooseModes looks up a cached code for the province: a string of digits, each
 * naming a situation index from 0 to 9. If there is no code, it generates one by the province's
 * height tier from the modifications Store reports as revealed. Generating a code or replaying a
 * cached one both fill the mode icons and switch on the matching flags through DysplaySelected.
 * The static accessors all go through instanse, so they need Awake to have run first.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using System;

/// <summary>
/// Describes a secret province: its map position, the mode it offers, and whether that offer is
/// still available. MatchSecretProvinces reads these through Store.
/// </summary>
[System.Serializable]
public class InterestingProvince
{
    public Vector2Int position;
    public WeaponType interstType;
    public bool avaiable;
}

public class SturmModificator : MonoBehaviour
{
    private bool entrapment;
    private bool spellbound;
    private bool psycho;
    private bool warlock;
    private bool acid;
    private bool special;
    private bool caches;
    private bool obstacles;
    private bool hostages;
    private bool pillars;

    private int acidDamage;
    public static SturmModificator instanse;
    /// <summary>
    /// Each of the four figures is equally likely, because GetFigureType picks a uniform index into
    /// this array.
    /// </summary>
    private readonly Figure[] ghostSecretProbability = { Figure.Bishop, Figure.Knight, Figure.Rook, Figure.Qween };
    private readonly Dictionary<Figure, int> DIC_GHOST_INDEX = new()
    {
        { Figure.Bishop, 0},
        { Figure.Knight, 1},
        { Figure.Rook, 2},
        { Figure.Qween, 3},
    };
    private readonly Dictionary<Figure, int> DIC_AWARDS = new()
    {
        { Figure.Bishop, 5},
        { Figure.Knight, 3},
        { Figure.Rook, 2},
        { Figure.Qween, 5},
    };

    private List<int> positiveSituations;
    private List<int> negativeSituations;
    private List<int> selectedSituations;
    private int v;
    private List<WeaponType> tempModeList;
    /// <summary>
    /// Maps a situation index to the icon type shown for it. The same indexes are the digits stored
    /// in province codes.
    /// </summary>
    private readonly Dictionary<int, WeaponType> DIC_TYPES = new()
    {
        { 0, WeaponType.modeEntrapment},
        { 1, WeaponType.modeSpellbound},
        { 2, WeaponType.modePsycho},
        { 3, WeaponType.modeWarlock},
        { 4, WeaponType.modeAcid},
        { 5, WeaponType.modeSpecial},
        { 6, WeaponType.modeCaches},
        { 7, WeaponType.modeObstacles},
        { 8, WeaponType.modeHostages},
        { 9, WeaponType.modePillars},
    };
    /// <summary>
    /// Indexed [y, x], matching coors.y and coors.x. An empty string means no code yet. A generated
    /// empty selection is also stored as "", so that province is generated again the next time.
    /// </summary>
    private string[,] provinceModes = new string[47, 19];
    /// <summary>
    /// Turns a code character back into its index. Any character outside '0' to '9' throws a
    /// KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<char, int> DIC_INDEXES = new()
    {
        { '0', 0},
        { '1', 1},
        { '2', 2},
        { '3', 3},
        { '4', 4},
        { '5', 5},
        { '6', 6},
        { '7', 7},
        { '8', 8},
        { '9', 9},
    };

    /// <summary>
    /// Only the first instance becomes instanse and survives scene loads. Later instances leave the
    /// singleton unchanged. RefreshProvice must run after instanse is assigned, because it reads
    /// the grid through it.
    /// </summary>
    private void Awake()
    {
        if (instanse == null)
        {
            instanse = this;
            positiveSituations = new List<int>();
            negativeSituations = new List<int>();
            selectedSituations = new List<int>();
            tempModeList = new List<WeaponType>();
            RefreshProvice();

            DontDestroyOnLoad(gameObject);
        }
    }
    public static bool ENTRAPMENT
    {
        get { return instanse.entrapment; }
        set { instanse.entrapment = value; }
    }
    public static bool SPELLBOUND
    {
        get { return instanse.spellbound; }
        set { instanse.spellbound = value; }
    }
    public static bool PSYCHO
    {
        get { return instanse.psycho; }
        set { instanse.psycho = value; }
    }
    public static bool WARLOCK
    {
        get { return instanse.warlock; }
        set { instanse.warlock = value; }
    }
    public static int ACID_DAMAGE
    {
        get { return instanse.acidDamage; }
    }
    /// <summary>
    /// Setting true picks the acid damage from Random.Range(0, 2), which gives 0 or 1. Setting
    /// false resets it to 0.
    /// </summary>
    public static bool ACID
    {
        get { return instanse.acid; }
        set
        {
            if (value)
            {
                int v = UnityEngine.Random.Range(0, 2);
                if (v == 0)
                {
                    instanse.acidDamage = v;
                }
                else
                {
                    instanse.acidDamage = v;
                }
            }
            else
            {
                instanse.acidDamage = 0;
            }
            instanse.acid = value;
        }
    }
    public static bool SPECIALIST
    {
        get { return instanse.special; }
        set { instanse.special = value; }
    }
    public static bool CACHES
    {
        get { return instanse.caches; }
        set { instanse.caches = value; }
    }
    public static bool OBSTACLES
    {
        get { return instanse.obstacles; }
        set { instanse.obstacles = value; }
    }
    public static bool HOSTAGES
    {
        get { return instanse.hostages; }
        set { instanse.hostages = value; }
    }
    public static bool PILLARS
    {
        get { return instanse.pillars; }
        set { instanse.pillars = value; }
    }

    /// <summary>
    /// Clears all ten flags but leaves acidDamage as it is.
    /// </summary>
    public static void DisableAllModes()
    {
        instanse.entrapment = false;
        instanse.spellbound = false;
        instanse.psycho = false;
        instanse.warlock = false;
        instanse.acid = false;
        instanse.special = false;
        instanse.caches = false;
        instanse.obstacles = false;
        instanse.hostages = false;
        instanse.pillars = false;
    }

    /// <summary>
    /// Returns a random ghost figure together with its icon index and reward. For example, Rook
    /// gives index 2 and award 2.
    /// </summary>
    public static Figure GetFigureType(out int index, out int awards)
    {
        int randomIndex = UnityEngine.Random.Range(0, instanse.ghostSecretProbability.Length);
        Figure figureType = instanse.ghostSecretProbability[randomIndex];
        index = instanse.DIC_GHOST_INDEX[figureType];
        awards = instanse.DIC_AWARDS[figureType];
        return figureType;
    }

    /// <summary>
    /// Icons and text are shown first, and DysplaySelected then hides the slots that are not used.
    /// Height tiers 0 to 3 and 9 generate a code. Any other tier leaves code empty, so no mode is
    /// set and "" is stored.
    /// </summary>
    public static void ChooseModes(List<BlessingInterface> modeIcons, GameObject additionalTextGo, int heightIndex, Vector2Int coors)
    {
        DisableAllModes();
        for (int i = 0; i < modeIcons.Count; i++)
        {
            modeIcons[i].gameObject.SetActive(true);
        }
        additionalTextGo.SetActive(true);
        string code = instanse.provinceModes[coors.y, coors.x];

        if (code != "")
        {
            instanse.DysplaySelected(modeIcons, additionalTextGo, instanse.CreateModeList(code));
        }
        else
        {
            // The situation lists are shared fields reused across calls, so they are emptied
            // before each new generation.
            instanse.positiveSituations.Clear();
            instanse.negativeSituations.Clear();
            instanse.selectedSituations.Clear();
            switch (heightIndex)
            {
                case 0: code = instanse.MatchEasyProvince(modeIcons, additionalTextGo); break;
                case 1: code = instanse.MatchAverageProvince(modeIcons, additionalTextGo); break;
                case 2: code = instanse.MatchHardProvince(modeIcons, additionalTextGo); break;
                case 3: code = instanse.MatchForDomains(modeIcons, additionalTextGo); break;
                case 9: code = instanse.MatchSecretProvinces(modeIcons, additionalTextGo, coors); break;
                default: Debug.Log("Потерянные индекс высоты провинции. НУЖНО разобраться"); break;
            }
        }
        instanse.provinceModes[coors.y, coors.x] = code;
    }

    public static void TurnOffAllModes(List<BlessingInterface> modeIcons, GameObject additionalText)
    {
        DisableAllModes();

        for (int i = 0; i < modeIcons.Count; i++)
        {
            modeIcons[i].gameObject.SetActive(false);
        }
        additionalText.SetActive(false);
    }

    /// <summary>
    /// Throws if coors is not a key in DIC_INTERESTING. When the province is available, it takes
    /// its one mode and then adds negatives by campaign wins. For example, 150 wins gives
    /// Reduction(2), for up to three modes in all. When it is not available, nothing is selected
    /// and the code is "".
    /// </summary>
    private string MatchSecretProvinces(List<BlessingInterface> modeIcons, GameObject additionalText, Vector2Int coors)
    {
        InterestingProvince interesting = Store.instanse.DIC_INTERESTING[coors];
        if (interesting.avaiable)
        {
            switch (interesting.interstType)
            {
                case WeaponType.modeSpellbound: selectedSituations.Add(1); break;
                case WeaponType.modeCaches: selectedSituations.Add(6); break;
                case WeaponType.modeHostages: selectedSituations.Add(8); break;

                default: Debug.Log("Не должно сюда попадать!"); break;
            }
            if (Store.CAMPAIGN_WINS > 200)
            {
                Reduction(3);
            }
            else if (Store.CAMPAIGN_WINS > 100)
            {
                Reduction(2);
            }
            else
            {
                Reduction(1);
            }

        }

        DysplaySelected(modeIcons, additionalText, selectedSituations);
        return instanse.CreateWordWordFromList(selectedSituations);
    }
    /// <summary>
    /// Starts with negatives 2 and 3 if revealed. With a 1 in 3 chance, one of them is picked and
    /// Reduction adds two more. Otherwise Reduction adds three. The pool is cleared first either
    /// way, so Reduction never draws 2 or 3.
    /// </summary>
    private string MatchHardProvince(List<BlessingInterface> modeIcons, GameObject additionalText)
    {
        if (Store.REVEALED_MODIFICATIONS[2])
        {
            negativeSituations.Add(2);
        }
        if (Store.REVEALED_MODIFICATIONS[3])
        {
            negativeSituations.Add(3);
        }

        if (negativeSituations.Count > 0)
        {
            v = UnityEngine.Random.Range(0, 3);
            if (v == 0)
            {
                v = UnityEngine.Random.Range(0, negativeSituations.Count);
                selectedSituations.Add(negativeSituations[v]);
                negativeSituations.Clear();
                Reduction(2);
            }
            else
            {
                negativeSituations.Clear();
                Reduction(3);
            }
        }
        else
        {
            Reduction(3);
        }
        DysplaySelected(modeIcons, additionalText, selectedSituations);
        return instanse.CreateWordWordFromList(selectedSituations);
    }
    /// <summary>
    /// Same scheme as the hard tier with fewer picks. With a 1 in 4 chance, one of negatives 2 or 3
    /// is picked plus one from Reduction. Otherwise two come from Reduction.
    /// </summary>
    private string MatchAverageProvince(List<BlessingInterface> modeIcons, GameObject additionalText)
    {
        if (Store.REVEALED_MODIFICATIONS[2])
        {
            negativeSituations.Add(2);
        }
        if (Store.REVEALED_MODIFICATIONS[3])
        {
            negativeSituations.Add(3);
        }

        if (negativeSituations.Count > 0)
        {
            v = UnityEngine.Random.Range(0, 4);
            if (v == 0)
            {
                v = UnityEngine.Random.Range(0, negativeSituations.Count);
                selectedSituations.Add(negativeSituations[v]);
                negativeSituations.Clear();
                Reduction(1);
            }
            else
            {
                negativeSituations.Clear();
                Reduction(2);
            }
        }
        else
        {
            Reduction(2);
        }
        DysplaySelected(modeIcons, additionalText, selectedSituations);
        return instanse.CreateWordWordFromList(selectedSituations);
    }
    /// <summary>
    /// Adds the revealed indexes 4, 5, 7 and 9 to the pool and draws up to howMany without repeats.
    /// For example, with only 4 and 7 revealed, Reduction(3) adds just two modes.
    /// </summary>
    private void Reduction(int howMany)
    {
        if (Store.REVEALED_MODIFICATIONS[4])
        {
            negativeSituations.Add(4);
        }
        if (Store.REVEALED_MODIFICATIONS[5])
        {
            negativeSituations.Add(5);
        }
        if (Store.REVEALED_MODIFICATIONS[7])
        {
            negativeSituations.Add(7);
        }
        if (Store.REVEALED_MODIFICATIONS[9])
        {
            negativeSituations.Add(9);
        }
        for (int i = 0; i < howMany; i++)
        {
            if (negativeSituations.Count > 0)
            {
                v = UnityEngine.Random.Range(0, negativeSituations.Count);
                selectedSituations.Add(negativeSituations[v]);
                negativeSituations.RemoveAt(v);
            }
        }
    }
    /// <summary>
    /// Picks at most two modes: index 0 if revealed, plus one negative from Reduction.
    /// </summary>
    private string MatchEasyProvince(List<BlessingInterface> modeIcons, GameObject additionalText)
    {
        if (Store.REVEALED_MODIFICATIONS[0])
        {
            selectedSituations.Add(0);
        }

        Reduction(1);

        DysplaySelected(modeIcons, additionalText, selectedSituations);
        return instanse.CreateWordWordFromList(selectedSituations);
    }

    /// <summary>
    /// Picks at most three modes: one random positive (6 or 8) if any is revealed, plus up to two
    /// distinct negatives from 3, 4, 5, 7 and 9.
    /// </summary>
    private string MatchForDomains(List<BlessingInterface> modeIcons, GameObject additionalText)
    {
        if (Store.REVEALED_MODIFICATIONS[6])
        {
            positiveSituations.Add(6);
        }
        if (Store.REVEALED_MODIFICATIONS[8])
        {
            positiveSituations.Add(8);
        }
        if (positiveSituations.Count > 0)
        {
            v = UnityEngine.Random.Range(0, positiveSituations.Count);
            selectedSituations.Add(positiveSituations[v]);
        }

        if (Store.REVEALED_MODIFICATIONS[3])
        {
            negativeSituations.Add(3);
        }
        if (Store.REVEALED_MODIFICATIONS[4])
        {
            negativeSituations.Add(4);
        }
        if (Store.REVEALED_MODIFICATIONS[5])
        {
            negativeSituations.Add(5);
        }
        if (Store.REVEALED_MODIFICATIONS[7])
        {
            negativeSituations.Add(7);
        }
        if (Store.REVEALED_MODIFICATIONS[9])
        {
            negativeSituations.Add(9);
        }
        for (int i = 0; i < 2; i++)
        {
            if (negativeSituations.Count > 0)
            {
                v = UnityEngine.Random.Range(0, negativeSituations.Count);
                selectedSituations.Add(negativeSituations[v]);
                negativeSituations.RemoveAt(v);
            }
            else
            {
                break;
            }
        }
        DysplaySelected(modeIcons, additionalText, selectedSituations);
        return instanse.CreateWordWordFromList(selectedSituations);
    }

    /// <summary>
    /// Assumes modeIcons has at least four entries and at most four modes are selected. Icon i
    /// shows selected[i], and the slots from index 3 down to the selection count are hidden.
    /// tempModeList is rebuilt here, and SELECTED_MODE exposes it.
    /// </summary>
    private void DysplaySelected(List<BlessingInterface> modeIcons, GameObject additionalText, List<int> selected)
    {
        tempModeList.Clear();
        for (int i = 0; i < selected.Count; i++)
        {
            // ActivateSituation runs on every display, so replaying a cached code also rolls acid
            // damage again.
            modeIcons[i].Set(instanse.DIC_TYPES[selected[i]]);
            tempModeList.Add(instanse.DIC_TYPES[selected[i]]);
            ActivateSituation(selected[i]);
        }
        for (int i = 3; i >= selected.Count; i--)
        {
            modeIcons[i].gameObject.SetActive(false);
        }

        // With nothing selected, the additional text and all four icons are hidden, even though
        // ChooseModes showed them earlier.
        if (selected.Count == 0)
        {
            additionalText.SetActive(false);
            for (int i = 3; i > -1; i--)
            {
                modeIcons[i].gameObject.SetActive(false);
            }
            return;
        }

        for (int i = 3; i > selected.Count; i--)
        {
            modeIcons[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Index 9 sets the pillars field directly, which matches what PILLARS would set.
    /// </summary>
    private void ActivateSituation(int index)
    {
        switch (index)
        {
            case 0: ENTRAPMENT = true; break;
            case 1: SPELLBOUND = true; break;
            case 2: PSYCHO = true; break;
            case 3: WARLOCK = true; break;
            case 4: ACID = true; break;
            case 5: SPECIALIST = true; break;
            case 6: CACHES = true; break;
            case 7: OBSTACLES = true; break;
            case 8: HOSTAGES = true; break;
            case 9: pillars = true; break;

            default: Debug.Log("Потерянные индекс . НУЖНО разобраться"); break;
        }
    }
    /// <summary>
    /// Returns the shared list itself, so its contents change whenever another province is
    /// displayed.
    /// </summary>
    public static List<WeaponType> SELECTED_MODE { get { return instanse.tempModeList; } }

    /// <summary>
    /// Resets every province to "", so each one generates a new modifier set the next time it is
    /// chosen.
    /// </summary>
    public static void RefreshProvice()
    {
        for (int y = 0; y < instanse.provinceModes.GetLength(0); y++)
        {
            for (int x = 0; x < instanse.provinceModes.GetLength(1); x++)
            {
                instanse.provinceModes[y, x] = "";
            }
        }
    }

    /// <summary>
    /// Turns a code into indexes one digit at a time, for example "47" becomes [4, 7].
    /// </summary>
    private List<int> CreateModeList(string textMode)
    {
        List<int> modeList = new();
        for (int i = 0; i < textMode.Length; i++)
        {
            modeList.Add(instanse.DIC_INDEXES[textMode[i]]);
        }
        return modeList;
    }
    /// <summary>
    /// Appends each index as text, for example [4, 7] becomes "47". Because every index is a single
    /// digit, CreateModeList can read the code back.
    /// </summary>
    private string CreateWordWordFromList(List<int> modeList)
    {
        string textMode = "";
        for (int i = 0; i < modeList.Count; i++)
        {
            textMode += modeList[i];
        }
        return textMode;
    }
}
