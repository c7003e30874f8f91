/*
 * Exercises the store that scene 0 keeps, reading private fields by name through Get. The save
 * test changes Store statics and saves, then ends the run and builds again, so only values that
 * come back from the save can pass; it repeats this after wiping progress. The language test
 * switches between languages 0 and 1 and checks every text source. The sound test drives the free
 * audio pool and the voice sets chosen by SEX_INDEX.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The kept objects of scene 0: the save, the texts by language and the sound bank.</summary>
public class StoreTests : EngineTest
{
    /// <summary>
    /// Both points are x then y, while the owner map is indexed row first, as owner[y, x];
    /// AddOneSector is handed the pair swapped, row first.
    /// </summary>
    static readonly Vector2Int whitehillsCastle = new Vector2Int(10, 5), firstCapture = new Vector2Int(5, 6);

    [Fact]
    public void J01_SaveAndLoadProgress()
    {
        KeptObjects.Build();
        Host.Frame();
        // On a fresh board the castle belongs to owner 0 and the first capture target to owner 1,
        // so a capture shows as that cell turning to 0.
        Assert.Equal(0, Store.instanse.owner[whitehillsCastle.y, whitehillsCastle.x]);
        Assert.Equal(1, Store.instanse.owner[firstCapture.y, firstCapture.x]);

        Store.POSTULATES = 7;
        Store.TEMPLES[7] = 4;
        Store.REVEALED_MODIFICATIONS[8] = true;
        Store.CURRENT_FOUNDATION = Foundation.foundSturmVictory;
        Store.RESERVED_BLESSINGS.Remove(WeaponType.blessAngel);
        Store.CURRENTLY_AVAILABLE_BLESSINGS.Add(WeaponType.blessAngel);
        Store.PLAYER_NAME = "Ann";
        Store.LANGUAGE = 3;
        Store.instanse.AddOneSector(new Vector2Int(firstCapture.y, firstCapture.x));
        Store.instanse.SaveD();

        Host.EndRun();
        KeptObjects.Build();
        Assert.Equal(7, Store.POSTULATES);
        Assert.Equal(Foundation.foundSturmVictory, Store.CURRENT_FOUNDATION);
        Assert.Equal(new[] { WeaponType.blessAngel }, Store.CURRENTLY_AVAILABLE_BLESSINGS);
        Assert.DoesNotContain(WeaponType.blessAngel, Store.RESERVED_BLESSINGS);
        Assert.Equal(0, Store.instanse.owner[firstCapture.y, firstCapture.x]);
        Assert.Equal(4, Store.instanse.DICT_DEFS[WeaponType.rocket].applicationPrice); // Armory 4: one less
        Assert.Contains(Store.instanse.DIC_INTERESTING.Values, p => p.interstType == WeaponType.modeHostages && p.avaiable);
        // Language 3 was set before saving, yet 1 is expected after the reload, and the
        // conversations must be the very instance the carrier holds for language 1.
        Assert.Equal(1, Store.LANGUAGE);
        Assert.Same(Camera.main.GetComponent<ConversationsCarrier>().GetDefiniteLanguageConversations(1), ConstantRepository.AllConverations());

        // After the wipe and a restart, progress returns to its start values, such as temple 7
        // back to -2 and the rocket price back to 5, while the player name and language stay.
        Store.RemoveAllProgress();
        Host.EndRun();
        KeptObjects.Build();
        Assert.Equal(0, Store.POSTULATES);
        Assert.Equal(-2, Store.TEMPLES[7]);
        Assert.Empty(Store.CURRENTLY_AVAILABLE_BLESSINGS);
        Assert.Equal(1, Store.instanse.owner[firstCapture.y, firstCapture.x]);
        Assert.Equal(5, Store.instanse.DICT_DEFS[WeaponType.rocket].applicationPrice);
        Assert.DoesNotContain(Store.instanse.DIC_INTERESTING.Values, p => p.avaiable);
        Assert.Equal("Ann", Store.PLAYER_NAME);
        Assert.Equal(1, Store.LANGUAGE);
    }

    [Fact]
    public void LostOneSector_GivesBackOnlyCapturedLand()
    {
        KeptObjects.Build();
        Host.Frame();
        // The copy is needed because owner is the live array, and comparing it with itself would
        // always pass. A loss with nothing captured leaves the map unchanged, and one capture
        // followed by one loss restores it exactly.
        int[,] start = (int[,])Store.instanse.owner.Clone();
        Store.instanse.LostOneSector();
        Assert.Equal(start, Store.instanse.owner);

        Store.instanse.AddOneSector(new Vector2Int(firstCapture.y, firstCapture.x));
        Store.instanse.LostOneSector();
        Assert.Equal(start, Store.instanse.owner);
    }

    [Fact]
    public void J02_TextsByLanguage()
    {
        KeptObjects.Build();
        Host.Frame();
        ChessClansKeeper clans = ChessClansKeeper.instanse;
        Regex cyrillic = new Regex(@"\p{IsCyrillic}");
        foreach (int language in new[] { 0, 1 })
        {
            Store.LANGUAGE = language;
            // The repository keeps its own language value, so both are set before the clan
            // dictionaries are rebuilt and the store entries renamed.
            ConstantRepository.LANGUAGE = Store.LANGUAGE;
            clans.CreateDictionaries();
            Store.instanse.RenameByLanguage();
            foreach (MethodInfo getter in typeof(ConstantRepository).GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if (getter.ReturnType != typeof(string)) continue;
                // Getters receive a zero for each argument: none, one, or two zeros for any longer
                // list.
                object[] args = getter.GetParameters().Length == 0 ? null : getter.GetParameters().Length == 1 ? new object[] { 0 } : new object[] { 0, 0 };
                // A string getter must contain Cyrillic exactly when language 1 is active; the
                // getter name serves as the failure message.
                Assert.True(cyrillic.IsMatch((string)getter.Invoke(null, args)) == (language == 1), getter.Name);
            }
            Assert.Same(Camera.main.GetComponent<ConversationsCarrier>().GetDefiniteLanguageConversations(language), ConstantRepository.AllConverations());
            Assert.Equal(language == 0 ? "Ohmatdet" : "Охматдет", clans.DIC_CLANS[0].clanName);
            Assert.Equal(language == 0 ? "Elrik" : "Эльрик", clans.DIC_DOMAINS[whitehillsCastle].Name);
            Assert.Equal(language == 0 ? "Magic Arrow" : "Магическая стрела", Store.instanse.DICT_DEFS[WeaponType.rocket].hisName);
            Assert.Equal(language == 0 ? "MA" : "МС", Store.instanse.DICT_DEFS[WeaponType.rocket].letter);
            Assert.Equal(language == 0 ? "Qween Thief" : "Королева Вор",
                Store.instanse.DIC_FNAMES[Figure.Qween] + " " + Store.instanse.DIC_SPECIAL[SpecialType.thief]);
        }
    }

    [Fact]
    public void J04_SoundBank()
    {
        KeptObjects.Build();
        AudioSource[] free = AudioRepository.instanse.Get<AudioSource[]>("freeAudioSourses");
        AudioRepository.PlaySound("Kill");
        AudioRepository.PlaySound("Bom");
        // Free sources are used in order, so the first sound lands on slot 0 and the second on
        // slot 1.
        Assert.Equal(new[] { "Kill", "Bom" }, new[] { free[0].LastPlayed.name, free[1].LastPlayed.name });
        Assert.True(free[1].isPlaying);

        foreach (int sex in new[] { 0, 1 })
        {
            Store.SEX_INDEX = sex;
            Host.Run(1.1f);
            AudioRepository.HurtSound();
            AudioRepository.LaugtherSound();
            AudioRepository.Disagreement();
            // SEX_INDEX alone picks the male or female set for hurt and laughter, and Disagreement
            // is expected on free slot 0 under that sex's LeaveMe name.
            Assert.Equal(sex == 0, Playing("maleSounds") && Playing("maleLaughters"));
            Assert.Equal(sex == 1, Playing("femaleSounds") && Playing("femaleLaughthers"));
            Assert.Equal(sex == 0 ? "LeaveMeMale" : "LeaveMeFemale", free[0].LastPlayed.name);
        }

        // Every voice of a set takes its turn.
        Store.SEX_INDEX = 0;
        AudioSource[] voices = AudioRepository.instanse.Get<AudioSource[]>("maleSounds");
        List<int> turn = new List<int>();
        for (int i = 0; i < voices.Length; i++)
        {
            Host.Run(1.1f);
            AudioRepository.HurtSound();
            // FindIndex records the first voice playing after each hurt; sorting the turns and
            // comparing them with 0 to Length-1 checks that each voice played exactly once, in any
            // order.
            turn.Add(System.Array.FindIndex(voices, v => v.isPlaying));
        }
        Assert.Equal(Enumerable.Range(0, voices.Length), turn.OrderBy(i => i));
    }

    /// <summary>
    /// True when any source in the named private array is playing.
    /// </summary>
    static bool Playing(string voices) =>
        System.Array.Exists(AudioRepository.instanse.Get<AudioSource[]>(voices), source => source.isPlaying);
}
