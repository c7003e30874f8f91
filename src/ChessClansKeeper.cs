/*
 * Holds the clan and domain-building tables for the campaign map and serves their names, banners
 * and illustrations through a static instance. Start registers the first keeper and calls
 * CreateDictionaries. That call keys buildings by map coordinate and clans by figure-set index,
 * fills their localized names from two-row string tables, and links each clan to the building on
 * its domain. The selection and update methods then walk these dictionaries against
 * Store.instanse.owner, read as [y, x]. CreateDictionaries also applies a pending sector loss
 * recorded in Store.
 */
using UnityEngine;
using System.Collections.Generic;
using Color = UnityEngine.Color;

/// <summary>
/// One clan as set in the inspector. figureSetIndex is both its dictionary key and its column in
/// clanNames and clanDescriptions. clanName and clanDescription are overwritten from those tables,
/// so inspector text in them is replaced. domenCoors must equal the coor of some building
/// definition, and bannerIndex selects from possibleBannerSprites.
/// </summary>
[System.Serializable]
public class ClanDefinition
{
    public int figureSetIndex;
    public Vector2Int domenCoors;
    public string clanName;
    public string clanDescription;
    public int bannerIndex;
}

public class ChessClansKeeper : MonoBehaviour
{
    /* ПОДСКАЗКИ
        1 - Замок (250) 0
        2 - Обелиск (500) 1
        3 - Академия (750) 2
    */

    [SerializeField] private Sprite[] possibleBannerSprites;
    [SerializeField] private Sprite[] heraldBeastSprites;
    /// <summary>
    /// Read by index in GetClanIllustration and at random in GetRandomIllustration.
    /// </summary>
    [SerializeField] private Sprite[] possibleClanIllustrations;
    [SerializeField] private ClanDefinition[] clanDefinitions;
    /// <summary>
    /// Clan lookup by figureSetIndex, rebuilt on each CreateDictionaries call. GetClanBanner and
    /// SelectHordeControllerClans read it.
    /// </summary>
    public Dictionary<int, ClanDefinition> DIC_CLANS;
    /// <summary>
    /// Set only by the first keeper's Start. Every static getter reads it, so calling one before
    /// that Start throws NullReferenceException.
    /// </summary>
    public static ChessClansKeeper instanse;
    /// <summary>
    /// Row 0 holds English names and row 1 Russian, each with one column per figureSetIndex from 0
    /// to 22. A rectangular array needs equal row lengths, so a new clan has to be added to both
    /// rows at the same column.
    /// </summary>
    readonly string[,] clanNames = {
    {
       "Ohmatdet",
       "Orient",
       "Ormagnac",
       "Octopus",
       "Octavian",
       "Odysseus",
       "Onderek",
       "Olifer",
       "Orlando",
       "Ocromanсer",
       "Ozzy",
       "Ormont",
       "Olsen",
       "Ohio",
       "Orthreedo",
       "Ohlocrat",
       "Ortega",
       "Octagon",
       "Oprichina",
       "Olifant",
       "Ontario",
       "Orgasto",
       "Olvia"
     },
     {
         "Охматдет",
         "Ориент",
         "Орманьяк",
         "Октопус",
         "Октавиан",
         "Одисей",
         "Ондерек",
         "Олифер",
         "Орландо",
         "Окромант",
         "Оззи",
         "Ормонт",
         "Ольсен",
         "Огайо",
         "Ортридо",
         "Охлократ",
         "Ортега",
         "Октагон",
         "Опричина",
         "Олифант",
         "Онтарио",
         "Оргасто",
         "Ольвия"
       }
    };
    /// <summary>
    /// Laid out like clanNames, with a row per language and a column per figureSetIndex, so a
    /// description's column has to match its clan's column in that table.
    /// </summary>
    readonly string[,] clanDescriptions = {
           {
           "Loyal to the kingdom of Whitehills\nuntil victory or until the end",
           "We know exactly how to enhance the \"Magic Arrow\" ability. Thanks to our clan, all magical arrows sent by the White Hero will be torn into three deadly fragments.",
           "All secrets of anatomy as an open book for our elders. Thanks to our help, the effect of the \"Vampirism\" ability will increase. The White hero will recover 3 times the amount of Vitality per attack.",
           "There is no greater value than Purity. With our modest help, when using the \"Purify\" ability, you will be able to clear the battlefield not only of all enemy traps, but also of all enemy fighters.",
           "When we advance, the enemy is obliged to express only humility. The effect of using the \"Respect\" ability is enhanced when our glorious clan is playing for you. Enemies respectfully part in five lines at once, instead of three.",
           "There is no equal to our clan when you need to substitute your strong shoulder in battle. When using the \"Support\" ability, allied Rooks attack nine lines forward instead of seven.",
           "Our clan are born pathfinders of Whitehills. With our help, the White heroes cannot avoid numerous enemy traps, but the traps will affect the White heroes twice as weakly as usual.",
           "Our wise herbalists know various little secrets to heal tired flesh. With the support of our clan, the instantaneous effect of all the \"Gifts of Fate\" received by the White heroes will be increased.",
           "Will never go over to the side of the Black Horde",
           "We are the ones who know more about the destruction of the Horde than others. With our support, \"Jericho's\" arrows will explode more than before. Four shards after each collision instead of three.",
           "For many years we have worshiped the Ancient powers. They have already appreciated it and promise us their constant support. With participation in the battle of our clan, the field will always be built on 2 columns of the Ancients more than without us.",
           "The secrets of instantaneous movement have become subject to our clan. Use our support and when \"Teleport\" White heroes, they will be able to move forward seven lines instead of five.",
           "We can tell about the most powerful Curses of our world. Thanks to our clan behind your back, when using \"Curse\", you will destroy not only the target figure, but also all of its immediate neighbors.",
           "The strength of our clan lies in the control of the area of explosions. The pyromancers of our clan have spent many years honing their abilities. \"Magic Explosion\" will destroy all enemies within an area of five by five squares.",
           "Three is the fundamental symbol of our clan. We triple everything in which there was already a three before us. With the support of our clan, each arrow from the \"Three Arrows\" ability will split into three deadly fragments.",
           "Even the sky fights for us. Enemies can't hide. If you enlisted the support of our clan, when using the \"Starfall\" ability, much more deadly meteorites will fall from the sky than usual.",
           "With our support, it will be much more difficult for the poison of Corruption to seep into the lands of Whitehills. Each enemy King will bring only twenty-five units of Corruption, and the rest will only bring one.",
           "Fire salamanders are not just a symbol of our clan. With our help, lava from underground fire will spread even to the farthest corners of the playing field. The effect of the \"Lava\" ability will increase.",
           "Rage is our other name. With our support, the White Hero will be able to tirelessly beat the enemy even longer, the main thing is not to give the enemy any respite. The ability \"Rage\" does not transfer the turn to the enemy until 7 successful attacks of the White Hero.",
           "Unicorns are known to be the companions of the Queens and know all their secrets. Our elders were able to curb the unicorns. Thanks to the support of our clan, you will receive more Revelations when destroying enemy Queens.",
           "We have spent many years hunting and studying enemy Knights. We will be happy to show you how White heroes can extract more Vitality from defeated enemy Knights.",
           "For generations, our warriors have honed their ability to destroy enemy Rooks. With the support of our clan, we will reveal our secrets to you. Each Rook destroyed gives the White hero more Vitality.",
           "Bishops are not afraid of our clan's well-trained warriors for a reason. We have no equal in Bishop hunting skills. By hiring us, you will learn our secret and you will receive more Vitality for each destroyed Bishop.",
           },
           {
           "Будут верны королевству Белогорье\nдо победы или до конца",
           "Мы точно знаем как усилить способность \"Волшебная стрела\". Благодаря нашему клану, все посланные Белым героем, волшебные стрелы будут разрываться на три смертоносных осколка.",
           "Все секреты анатомии как открытая книга для наших старейшин . Благодаря нашей помощи действие способности \"Вампиризм\" усилится. Белый герой будет восстанавливать в три раза больше Жизненной силы за каждую атаку.",
           "Нет большей ценности чем Чистота. С нашей скромной помощью при использовании способности \"Очищение\" вы сможет очистить поле боя не только от всех вражеских ловушек, но и от всех вражеских бойцов.",
           "Когда мы наступаем враг обязан выражать лишь покорность. Эффект  от использования способности \"Уважение\" усиливается, когда за вас выступает наш славный клан. Враги почтительно расступаются сразу на пяти линиях, вместо трех.",
           "Нет равных нашему клану, когда нужно подставить в бою свое крепкое плечо. При использовании способности \"Поддержка\" союзные Ладьи атакуют на девять линий вперед вместо семи.",
           "Наш клан прирожденные следопыты Белогорья. С нашей помощью Белым героям не избежать многочисленных вражеских ловушек, но ловушки будут действовать на Белых героев в два раза слабее чем обычно.",
           "Наши мудрые лекари-травники знают разные маленькие секреты лечения уставшей плоти. При поддержке нашего клана мгновенный эффект от всех полученных Белыми героями \"Подарков судьбы\" будет увеличен.",
           "Никогда не перейдет на сторону Черной орды",
           "Мы те кто знает об уничтожении Орды больше других. При нашей поддержке стрелы \"Иерихона\" будут взрываться сильнее чем прежде. Четыре осколка после каждого столкновения вместо трех.",
           "Долгие годы мы поклоняемся Древним силам. Они уже оценили это и обещают нам свою постоянную поддержку. При участии в бою нашего клана, на поле всегда будет строится на 2 колонны Древних больше чем без нас.",
           "Секреты мгновенных перемещений стали подвластны нашему клану. Используйте нашу поддержку и при \"Телепортации\" Белых героев они смогут перемещаться на семь линий вперед вместо пяти.",
           "Мы можем поведать о самых сильных Проклятьях нашего мира. Благодаря нашему клану за вашей спиной, при использовании \"Проклятия\", вы будете уничтожать не только целевую фигуру, но и всех ее ближайших соседей.",
           "Сила нашего клана лежит в контроле области взрывов. Пироманты нашего клана много лет потратили на оттачивание своих способностей. \"Магический взрыв\" будет уничтожать всех врагов в пределах площади пять на пять квадратов.",
           "Три - фундаментальный символ нашего клана. Мы утраиваем все в чем до нас уже была тройка. При поддержке нашего клана каждая стрела из способности \"Три Стрелы\" расколется на три смертоносных осколка.",
           "За нас сражается даже небо. Врагам не укрыться. Если вы заручились поддержкой нашего клана при использований способности \"Звездопад\" с неба упадут намного больше смертоносных метеоритов чем обычно.",
           "С нашей поддержкой, яду Скверны гораздо труднее будет просочиться на земли Белогорья. Каждый вражеский Король принесет только двадцать пять единиц Cкверны, а остальные и всего лишь по единице.",
           "Огненные саламандры не с проста символ нашего клана. При нашей помощи лава от подземного огня распространится даже на самые дальние уголки игрового поля. Эффект от действия способности \"Лава\" усилится.",
           "Ярость наше второе имя. При нашей поддержке Белый герой сможет без устали бить врага еще дольше, главное не давайте врагу никакой передышки. Способность \"Ярость\" не передает ход противнику до 7 успешной атаки Белого Героя.",
           "Единороги как известно спутники Королев и знают все их секреты. Наши старейшины смогли обуздать единорогов. Благодаря поддержке нашего клана вы получите больше Откровений при уничтожении вражеских Королев.",
           "Многие годы мы потратили на охоту и изучение вражеских Рыцарей. Мы с радостью покажем как Белым героям извлекать больше Жизненной силы из поверженных вражеских Рыцарей.",
           "Поколениями, наши воины оттачивали способности по уничтожению вражеских Ладей. При поддержке нашего клана мы раскроем вам свои секреты. Каждая уничтоженная Ладья дает Белому герою больше Жизненной силы.",
           "Офицеры не спроста боятся хорошо тренированных воинов нашего клана. Нам нет равных в навыках охоты на Офицеров. Наняв нас вы узнаете наш секрет и будете получать больше Жизненной силы за каждого уничтоженного Офицера.",
           },
                    };
    /// <summary>
    /// Buildings on the map. Each coor becomes a DIC_DOMAINS key, and each hisIndex picks a column
    /// of domainNames.
    /// </summary>
    [SerializeField] private BuildingDefinition[] buildingDefinitions;
    /// <summary>
    /// Building lookup by map coordinate. CreateDictionaries writes each clan's index into the
    /// building at that clan's domenCoors, so this dictionary has to be filled before the clan loop
    /// runs.
    /// </summary>
    public Dictionary<Vector2Int, BuildingDefinition> DIC_DOMAINS;
    readonly string[,] domainNames = {
    {
      "Elrik",/*1*/
      "Jason",/*2*/
      "de Greez",/*3*/
      "din Alt",/*4*/
      "Valentine      ",/*5*/
      "Carcassonne",/*6*/
      "Сorume",/*7*/
      "Corvin",/*8*/
      "Erekeze",/*9*/
      "Robinson",/*10*/
      "Trotsky",/*11*/
      "Brest",/*12*/
      "O'Hara",/*13*/
      "Novograd",/*14*/
      "Voevodin",/*15*/
      "Poseidon",/*16*/
      "Murkok",/*17*/
      "Pantalone",/*18*/
      "St.Martin",/*19*/
      "Jarsk",/*20*/
      "Mogilev",/*21*/
      "Otradnoe",/*22*/
      "Secret Oblomovo",/*23*/
    },
    {
        "Эльрик",/*1*/
        "Джейсон",/*2*/
        "ди Гриз",/*3*/
        "дин Альт",/*4*/
        "лорда Валентина",/*5*/
        "Каркассон",/*6*/
        "Корум",/*7*/
        "Корвин",/*8*/
        "Эрикезе",/*9*/
        "Робинзон",/*10*/
        "Троцкий",/*11*/
        "Брест",/*12*/
        "О'Хара",/*13*/
        "Новоград",/*14*/
        "Воеводино",/*15*/
        "Посейдон",/*16*/
        "Муркок",/*17*/
        "Панталоне",/*18*/
        "Санкт Мартин",/*19*/
        "Ярск",/*20*/
        "Могилев",/*21*/
        "Отрадное",/*22*/
        "Тайное Обломово",/*23*/
      }
    };
    /// <summary>
    /// Interface strings, with row 0 in English and row 1 in Russian. Both rows hold the same text
    /// at the same column, so a lookup by [language, i] returns the matching translation. Entries
    /// have to be added to both rows at the same position.
    /// </summary>
    readonly string[,] constantTexts = {
   /* 0 */
    {
     "Castle ",
     "Obelisk ",
     "Academy ",
     "Wasteland",
     "\tControlled castles periodically spawn White Hero Copycats.\n\n\tCreation speed - one Copycat every three battles. You cannot directly control Copycat, but you can send Copycat on a mission to capture neighboring territories.\n\tCopycat has a 25% chance of capturing a new territory. Regardless of the mission's success, once the mission is completed, the Copycat disappears and the castle proceeds to create a new Copycat. When used, Copycat choose their own target for attack and never attack Strongholds (heights with buildings).",
     "\tObelisks constantly remind the owner of his past victories over the enemy and periodically give an influx of Glory points.\n\n\tThe rate at which new Glory points appear is once every three battles. Until you collect the created Glory Points, new Glory Points will not begin to be produced.\n\n\tGlory Points can be used at the Merchant in the Citadel. You can hire different clans of Whitehills and make other purchases.",
     "\tAcademies make scientific progress.\n\n\tUnder the control of the White Kingdom, the Academies periodically create new Postulates. New Postulates appear at a rate of once every three battles. Until you collect the produced Postulates, new Postulates will not start to be produced.\n\tPostulates are used in the development of the player's Citadel to build new buildings and purchase upgrades.\n\tA developed Citadel allows the White hero to more easily go deep into the territories of the Black Horde and capture them. A developed Citadel is the key to success in the war against the Black Horde.",
     "\tWasteland is an ordinary territory that does not give any advantages to its owner.\n\n\tTo win the war, you need to capture 90% of the wastelands and 100% of the heights with buildings.\n\tThe difficulty of capturing wastelands is determined by the height of the sector. The higher the more difficult.\n\tYou can determine the difficulty of capture even by the color of the sector.",
     "Kingdom Whitehills",
     "Kingdom Blackwoods",
     "Remaining battles before the bonus ",
     "Goal to pass ",
     " lines",
     "Use ",
     "Capture",
    "Back",
     "Citadel",
     "You have received ",
     "You got ",
     "Postulates:",
      "Glory Points:",
      "Danger Level: ",
      "Whitehills",
      "Bad Luck On Hunt: ",
      "Copycat Attack Success Chance: ",
      "The castle made up for the loss of the Copycat",
      "Owner: ",
      " Glory Points!",
      " Postulates!",
      "Heights: ",
      "Wastelands: ",
      "Campaign Progress",
      "Inhabitants clan ",
      "Resume",
      "We apologize, but the settings menu is currently under development.",
      "Settings"
    },
    /* 1 */ {
     "Замок ",
     "Обелиск ",
     "Академия ",
     "Пустошь",
     "\tПодконтрольные замки периодически создают Подражателей Белого Героя.\n\tСкорость создания - один Подражатель раз в три боя. Вы не можете напрямую управлять Подражателями, но можете отправлять Подражателей на миссию по захвату соседних территорий.\n\tШанс захвата Подражателем новой территории составляет 25%. Не зависимо от успеха миссии после ее завершения Подражатель исчезает и замок приступает к созданию нового Подражателя. При использовании Подражатели самостоятельно выбирают цель для атаки и никогда не атакуют Укрепления (высоты с постройками).",
     "\tОбелиски постоянно напоминают владельцу о его прошлых победах над врагом и периодически дают приток очков Славы.\n\n\tСкорость появления новых очков Славы - один раз в три хода. Пока вы не соберете созданные очки Славы новые очки Славы не начнут производиться.\n\n\tОчки Славы можно использовать у Торговца в Цитадели. Вы можете нанимать разные кланы Белогорья и делать другие покупки.",
     "\tАкадемии осуществляют научный прогресс.\n\tНаходясь под контролем Белого королевства Академии периодически создают новые Постулаты. Новые Постулаты появляются со скоростью один раз в три боя. Пока вы не соберете произведенные Постулаты новые Постулаты не начнут производиться.\n\tПостулаты используются в развитии Цитадели игрока для постройки новых зданий и покупки улучшений.\n\tРазвитая Цитадель позволяет Белому герою с большей легкостью заходить в глубь территорий Черной орды и захватывать их. Развитая Цитадель залог успеха в войне против Черной орды.",
     "\tПустошь обычная территория не дающая каких либо преимуществ своему владельцу.\n\n\tДля победы в войне нужно захватить 90% пустошей и 100% высот с постройками.\n\tСложность захвата пустошей определяется высотой сектора. Чем выше тем сложнее.\n\tВы можете определить сложность захвата даже по цвету сектора.",
     "Королевство Белогорье",
     "Королевство Чернолесье",
     "Осталось сражений до бонуса ",
     "Цель пройти ",
     " линий",
     "Освоить",
     "Захватить",
     "Вернутся",
     "Цитадель",
     "Вы получили ",
     "Вы получили ",
     "Постулаты:",
      "Очки славы:",
      "Опасность: ",
      "Белогорье",
      "Неудачи на охоте: ",
      "Шанс успешной атаки Подражателя: ",
      "Замок восполнил потерю Подражателя",
      "Владелец: ",
      " очков Славы!",
      " Постулата!",
      "Высоты: ",
      "Пустоши: ",
      "Ход Кампании",
      "Обитатели клан ",
      "Вернуться",
      "Приносим свои извинения, но пока меню настроек находится в разработке.",
      "Настройки"
    }
    };
    /// <summary>
    /// The keeper registers itself in Start rather than Awake, so other scripts' Awake methods
    /// cannot count on instanse or the dictionaries yet. Only the first keeper sets instanse and
    /// builds the dictionaries; a later one leaves both alone.
    /// </summary>
    public void Start()
    {
        if (instanse == null)
        {
            instanse = this;
            // DontDestroyOnLoad keeps the registered keeper and its dictionaries alive across
            // scene loads.
            DontDestroyOnLoad(gameObject);
            CreateDictionaries();
        }
    }
    public void CreateDictionaries()
    {
        // Picks the language row: Store.LANGUAGE 3 gives row 1 and 4 gives row 0. A negative
        // LANGUAGE would give a negative remainder and a row out of range.
        languageNumber = Store.LANGUAGE % 2;
        // Create dictionary of domain building
        DIC_DOMAINS = new Dictionary<Vector2Int, BuildingDefinition>();
        // Indexer assignment means a second building at the same coordinate replaces the first.
        foreach (BuildingDefinition bd in buildingDefinitions)
        {
            DIC_DOMAINS[bd.coor] = bd;
            // Taking % 2 again gives the same row, since languageNumber is already 0 or 1 for a
            // non-negative LANGUAGE. The lookup throws if hisIndex lies outside 0 to 22.
            bd.Name = domainNames[languageNumber % 2, bd.hisIndex];
        }
        // Create dictionary of clans
        DIC_CLANS = new Dictionary<int, ClanDefinition>();
        // Each clan takes its localized name and description, is stored under figureSetIndex, and
        // marks its building with that index. The building lookup throws KeyNotFoundException if
        // domenCoors is not a building coordinate.
        foreach (ClanDefinition cd in clanDefinitions)
        {
            cd.clanName = clanNames[languageNumber, cd.figureSetIndex];
            cd.clanDescription = clanDescriptions[languageNumber, cd.figureSetIndex];
            // Two clans with the same figureSetIndex leave only the later one in DIC_CLANS, though
            // both get their names filled.
            DIC_CLANS[cd.figureSetIndex] = cd;
            DIC_DOMAINS[cd.domenCoors].clanIndex = cd.figureSetIndex;
        }

        //Довыполнение при выборе другого томена от пораженного
        if (Store.PLAYER_LOST_SECTOR)
        {
            // A pending loss is applied here. One sector is taken, then the flag is cleared so a
            // later CreateDictionaries call does not take another. The state is saved before
            // CURRENT_FOUNDATION switches to Foundation.foundRetreatDefeat.
            Debug.Log("Теряем случайный сектор за то, что сбросили игру!");
            Store.instanse.LostOneSector();
            Store.PLAYER_LOST_SECTOR = false;
            Store.instanse.SaveD();
            Store.CURRENT_FOUNDATION = Foundation.foundRetreatDefeat;
        }
    }
    /// <summary>
    /// n is a clan key, not a banner index: the clan's bannerIndex picks the sprite. A key missing
    /// from DIC_CLANS throws KeyNotFoundException.
    /// </summary>
    public static Sprite GetClanBanner(int n)
    {
        return instanse.possibleBannerSprites[instanse.DIC_CLANS[n].bannerIndex];
    }
    /// <summary>
    /// Returns the sprite at fixed slot 5, so possibleBannerSprites needs at least six entries.
    /// </summary>
    public static Sprite GetRedFlag()
    {
        return instanse.possibleBannerSprites[5];
    }
    /// <summary>
    /// Unlike GetClanBanner, n indexes the sprite array directly without going through DIC_CLANS.
    /// </summary>
    public static Sprite GetHeraldikBeast(int n)
    {
        return instanse.heraldBeastSprites[n];
    }
    public static Sprite GetClanIllustration(int n)
    {
        return instanse.possibleClanIllustrations[n];
    }
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so any illustration from 0 to Length - 1
    /// can come back. An empty array makes the index throw.
    /// </summary>
    public static Sprite GetRandomIllustration()
    {
        int index = Random.Range(0, instanse.possibleClanIllustrations.Length);
        return instanse.possibleClanIllustrations[index];
    }
    /// <summary>
    /// Advances the countdown of each building whose owner value is 0 and whose turnsLeft is still
    /// positive. It reports whether any of those buildings is a castle (buildingIndex 0). A castle
    /// already at 0 turns is skipped and does not count. A castle at 1 drops to 0 and the call
    /// returns true; the next call returns false unless another castle is still counting.
    /// </summary>
    public bool UpdateBonusBuildings()
    {
        anyCastleControlled = false;
        // Reads the static instance's dictionary rather than this object's. The coordinate goes
        // into shared fields before the owner lookup, which is indexed row y, column x.
        foreach (KeyValuePair<Vector2Int, BuildingDefinition> kvp in instanse.DIC_DOMAINS)
        {
            tmp = kvp.Key;
            y = tmp.y;
            x = tmp.x;
            // Both conditions must hold. A building with owner value 0 but turnsLeft 0 is left
            // alone, which keeps turnsLeft from going below 0.
            if (Store.instanse.owner[y, x] == 0 && kvp.Value.turnsLeft > 0)
            {
                kvp.Value.turnsLeft--;
                if (kvp.Value.buildingIndex == 0) anyCastleControlled = true;
            }
        }
        return anyCastleControlled;
    }

    /// <summary>
    /// Sorts each building whose owner value is 1 into three lists by buildingIndex: 0 to castles,
    /// 1 to obelisks, 2 to academies. Any other index is left out of all three. The lists come back
    /// empty when no such building exists.
    /// </summary>
    public static void SelectHordeContollerDomains(
        out List<Vector2Int> castles, out List<Vector2Int> obelisks, out List<Vector2Int> academies)
    {
        // Each call allocates fresh lists, so callers own what they receive.
        castles = new List<Vector2Int>();
        obelisks = new List<Vector2Int>();
        academies = new List<Vector2Int>();
        foreach (KeyValuePair<Vector2Int, BuildingDefinition> kvp in instanse.DIC_DOMAINS)
        {
            // The owner grid is indexed row y, column x, as in UpdateBonusBuildings.
            if (Store.instanse.owner[kvp.Key.y, kvp.Key.x] == 1)
            {
                if (kvp.Value.buildingIndex == 0) castles.Add(kvp.Key);
                else if (kvp.Value.buildingIndex == 1) obelisks.Add(kvp.Key);
                else if (kvp.Value.buildingIndex == 2) academies.Add(kvp.Key);
            }
        }
    }
    /// <summary>
    /// Returns the figureSetIndex keys of clans whose domain has owner value 1, in dictionary
    /// enumeration order.
    /// </summary>
    public static List<int> SelectHordeControllerClans()
    {
        List<int> result = new List<int>();
        foreach (KeyValuePair<int, ClanDefinition> kvp in instanse.DIC_CLANS)
        {
            // Checks the clan's own domenCoors, read as row y, column x of the owner grid.
            if (Store.instanse.owner[kvp.Value.domenCoors.y, kvp.Value.domenCoors.x] == 1)
            {
                result.Add(kvp.Key);
            }
            // The log sits inside the loop, so it prints once per clan with the count collected so
            // far.
            Debug.Log("Кланов под контолем орды " + result.Count.ToString());
        }
        return result;
    }
    /// <summary>
    /// Scratch state for CreateDictionaries and UpdateBonusBuildings, kept as fields and
    /// overwritten on each call.
    /// </summary>
    int languageNumber;
    bool anyCastleControlled;
    Vector2Int tmp;
    int x, y;
}
