/*
 * Holds the game's on-screen text as two-row string tables, with row 0 in English and row 1 in
 * Russian, and serves it through static getters that take an entry number and use the current
 * language as the row. One MonoBehaviour instance, kept across scene loads, is reached through the
 * static instanse field, so every getter needs Awake to have run first. Setting LANGUAGE stores
 * the row number, points the temple-upgrade table at the matching language and reloads the
 * conversation table from the main camera's ConversationsCarrier. Until that first set, the
 * upgrade and conversation getters have no table to read. The ruler title is picked from campaign
 * progress in steps of one tenth, and a separate array gives a rotation for each ruler sprite.
 */
using UnityEngine;

/// <summary>
/// Callers read the data only through the static methods below, and each of them dereferences
/// instanse. Calling any of them before a component of this type has run Awake throws a
/// NullReferenceException.
/// </summary>
public class ConstantRepository : MonoBehaviour
{
    /// <summary>
    /// Assigned by the first Awake only. The field is public and writable, so other code can
    /// replace it, and each getter then reads that object's fields.
    /// </summary>
    public static ConstantRepository instanse;
    /// <summary>
    /// Row index into every two-row table: 0 is English and 1 is Russian. As an int field it starts
    /// at 0, so before LANGUAGE is ever set, the getters that use this field return English text.
    /// </summary>
    int language;
    /// <summary>
    /// Registers the first instance as the shared one. A later copy, for example one created when
    /// the scene holding this object loads again, skips both steps. instanse keeps the first
    /// object, and the new copy is neither registered nor kept across loads.
    /// </summary>
    void Awake()
    {
        	if (instanse== null)
		{
			// This must happen before any static getter is called, because each one reads
			// instanse.
			instanse = this;
			// Keeps the registered object, and with it the chosen language and tables, alive when
			// scenes change.
			DontDestroyOnLoad(gameObject);
		}
    }
    /// <summary>
    /// Main menu labels, nine per row. A [,] initializer only compiles when both rows have the same
    /// length, so an index means the same label in both languages. Index 8 in each row holds the
    /// name of the other language.
    /// </summary>
    readonly string[,] mainMenuContants = new string[,]
    {{"Choose your preferred Avatar",//0
    "Challenger",//0
    "Enter your name...",//0
    "Tutorial",//0
    "Campaign",//0
    "Bonusopedia",//0
    "Credits",//0
    "Save and Exit",//0
    "Русский"//0
    },//0 eng
    {"Выберите свой Аватар",//1
    "Претендент",//1
    "Введите свое имя...",//1
    "Обучение",//1
    "Кампания",//1
    "Бонусопедия",//1
    "Благодарности",//1
    "Сохранить и выйти",//1
    "English"//1
    }};//1 rus
    /// <summary>
    /// Settings and pause menu labels, thirteen per row, indexed 0 to 12 in the order listed:
    /// "Settings" at 0 and "Resume" at 12 in the English row.
    /// </summary>
    readonly string[,] settingsMenuConstants = new string[,]
{{"Settings",
"Audio",
"Graphics and Advice",
"Master",
"Music",
"Sound FX",
"Resolution",
"Full Screen",
"Agnotius's Advice",
"Repeat",
"Reset Progress",
"Surrender",
"Resume"},
{"Настройки",
"Аудио",
"Графика и Подсказки",
"Общая громкость",
"Громкость музыки",
"Громкость звуков",
"Разрешение экрана",
"Полный экран",
"Советы Агноция",
"Повторить",
"Убрать прогресс",
"Сдаться",
"Возобновить"}};
    /// <summary>
    /// Set-only, with no getter. Valid values are 0 and 1, because every table here has exactly two
    /// rows. A value of 2 reaches the logging branch of RenameTempleUpgradesDescription, but any
    /// later getter that indexes a [2, n] table with it throws IndexOutOfRangeException.
    /// </summary>
    public static int LANGUAGE
    {
        set
        {
            // Stored first because RenameTempleUpgradesDescription reads instanse.language to
            // choose its table. Reversing these two lines would select the table for the previous
            // language.
            instanse.language = value;
            // Repoints templeLevelUpgrades to the English or Russian table, so
            // GetUpgradeDescription follows the new language without changing its indices.
            instanse.RenameTempleUpgradesDescription();
            // Camera.main is null when no enabled camera is tagged MainCamera, and GetComponent
            // returns null when that camera has no ConversationsCarrier. Either case throws here,
            // after the language and upgrade table have already been changed. The returned array
            // replaces conversatios wholesale.
            instanse.conversatios = Camera.main.GetComponent<ConversationsCarrier>().GetDefiniteLanguageConversations(value);
        }
    }
    /// <summary>
    /// Reads the row from Store.LANGUAGE, not from the language field. The result therefore follows
    /// Store's value even when it differs from the last LANGUAGE set. n ranges from 0 to 12.
    /// </summary>
    public static string GetTextConstantSettings(int n)
    {
        // Store.LANGUAGE must also be 0 or 1 here. Any other value throws
        // IndexOutOfRangeException.
        return instanse.settingsMenuConstants[Store.LANGUAGE,n];
    }
    /// <summary>
    /// Like GetTextConstantSettings, this takes its row from Store.LANGUAGE rather than
    /// instanse.language. n ranges from 0 to 8.
    /// </summary>
    public static string GetTextConstantMainMenu(int n)
    {
        return instanse.mainMenuContants[Store.LANGUAGE, n];
    }
    /// <summary>
    /// World-map texts, 34 per row, numbered by the trailing comments. Entries 0 to 3 name the
    /// castle, obelisk, academy and wasteland territory kinds, and entries 4 to 7 give their long
    /// descriptions in the same order, with tabs and blank lines as paragraph breaks. Entries such
    /// as " lines" or " Glory Points!" carry their own spaces, so text joined from them and a
    /// number needs no added separators. In the Russian row, entries 17 and 18 are the same text.
    /// </summary>
    readonly string[,] constantTextsMap = new string[,] {{"Castle ",//0
        "Obelisk ",//1
        "Academy ",//2
        "Wasteland",//3
        "	Controlled castles periodically spawn White Hero Copycats.\n\n"+
        "	Creation speed - one Copycat every three battles. You cannot directly control Copycat, but you can send Copycat on a mission to capture neighboring territories.\n" +//4
        "	Copycat has a 25% chance of capturing a new territory. Regardless of the mission's success, once the mission is completed, the Copycat disappears and the castle proceeds to create a new Copycat. When used, Copycat choose their own target for attack and never attack Domains (heights with buildings).",//4
        "	Obelisks constantly remind the owner of his past victories over the enemy and periodically give an influx of Glory points.\n\n" +//5
        "	The rate at which new Glory points appear is once every three battles. Until you collect the created Glory Points, new Glory Points will not begin to be produced.\n\n" +//5
        "	Glory Points can be used at the Merchant in the Citadel. You can hire different clans of Whitehills and make other purchases.",//5
        "	Academies make scientific progress.\n\n" +//6
        "	Under the control of the White Kingdom, the Academies periodically create new Postulates. New Postulates appear at a rate of once every three battles. Until you collect the produced Postulates, new Postulates will not start to be produced.\n" +//6
        "	Postulates are used in the development of the player's Citadel to build new buildings and purchase upgrades.\n" +//6
        "	A developed Citadel allows the White hero to more easily go deep into the territories of the Black Horde and capture them. A developed Citadel is the key to success in the war against the Black Horde.",//6
        "	Wasteland is an ordinary territory that does not give any advantages to its owner.\n\n" +//7
        "	To win the war, you need to capture 90% of the wastelands and 100% of the heights with buildings.\n" +//7
        "	The difficulty of capturing wastelands is determined by the height of the sector. The higher the more difficult.\n" +//7
        "	You can determine the difficulty of capture even by the color of the sector.",//7
        "Kingdom Whitehills",//8
        "Kingdom Blackwoods",//9
        "Remaining battles before the bonus ",//10
        "Goal to pass ",//11
        " lines",//12
        "Use ",//13
        "Capture",//14
        "Back",//15
        "Citadel",//16
        "You have received ",//17
        "You got ",//18
        "Postulates:",//19
        "Glory Points:",//20
        "Danger Level: ",//21
        "Whitehills",//22
        "Bad Luck On Hunt: ",//23
        "Copycat Attack Success Chance: ",//24
        "The castle made up for the loss of the Copycat",//25
        "Owner: ",//26
        " Glory Points!",//27
        " Postulates!",//28
        "Heights: ",//29
        "Wastelands: ",//30
        "Campaign Progress",//31
        "Inhabitants clan ",//32
        "You will face:"},//33
        {"Замок ",//0
        "Обелиск ",//1
        "Академия ",//2
         "Пустошь",//3
    "	Подконтрольные замки периодически создают Подражателей Белого Героя.\n"+//4
    "	Скорость создания - один Подражатель раз в три боя. Вы не можете напрямую управлять Подражателями, но можете отправлять Подражателей на миссию по захвату соседних территорий.\n"+//4
    "	Шанс захвата Подражателем новой территории составляет 25%. Не зависимо от успеха миссии после ее завершения Подражатель исчезает и замок приступает к созданию нового Подражателя. При использовании Подражатели самостоятельно выбирают цель для атаки и никогда не атакуют Домены (высоты с постройками)."// 4
    , "	Обелиски постоянно напоминают владельцу о его прошлых победах над врагом и периодически дают приток очков Славы.\n\n"+//5
    "	Скорость появления новых очков Славы - один раз в три хода. Пока вы не соберете созданные очки Славы новые очки Славы не начнут производиться.\n\n" +//5
    "	Очки Славы можно использовать у Торговца в Цитадели. Вы можете нанимать разные кланы Белогорья и делать другие покупки."//5
    ,"	Академии осуществляют научный прогресс.\n" +//6
    "	Находясь под контролем Белого королевства Академии периодически создают новые Постулаты. Новые Постулаты появляются со скоростью один раз в три боя. Пока вы не соберете произведенные Постулаты новые Постулаты не начнут производиться.\n" +//6
    "	Постулаты используются в развитии Цитадели игрока для постройки новых зданий и покупки улучшений.\n" +//6
    "	Развитая Цитадель позволяет Белому герою с большей легкостью заходить в глубь территорий Черной орды и захватывать их. Развитая Цитадель залог успеха в войне против Черной орды."//6
    , "	Пустошь обычная территория не дающая каких либо преимуществ своему владельцу.\n\n" +//7
    "	Для победы в войне нужно захватить 90% пустошей и 100% высот с постройками.\n" +//7
    "	Сложность захвата пустошей определяется высотой сектора. Чем выше тем сложнее.\n" +//7
    "	Вы можете определить сложность захвата даже по цвету сектора."//7
    ,"Королевство Белогорье",//8
    "Королевство Чернолесье",//9
    "Осталось сражений до бонуса ",//10
    "Цель пройти ",//11
    " линий",//12
    "Освоить",//13
    "Захватить",//14
    "Вернутся",//15
    "Цитадель",//16
    "Вы получили ",//17
    "Вы получили ",//18
    "Постулаты:",//19
    "Очки славы:",//20
    "Опасность: ",//21
     "Белогорье",//22
    "Неудачи на охоте: ",//23
        "Шанс успешной атаки Подражателя: ",//24
        "Замок восполнил потерю Подражателя",//25
        "Владелец: ",//26
        " очков Славы!",//27
        " Постулата!",//28
        "Высоты: ",//29
        "Пустоши: ",//30
        "Ход Кампании",//31
        "Обитатели клан ",//32
        "Вы встретите:"},//33
    };
    /// <summary>
    /// Returns map text n, from 0 to 33, in the row picked by the language field. With language 1
    /// and n 16 it returns the Russian word for Citadel.
    /// </summary>
    public static string GetTextConstantMap(int n)
    {
        return instanse.constantTextsMap[instanse.language,n];
    }
    /// <summary>
    /// Citadel screen texts, 21 per row, numbered by the comments in the English row. The Russian
    /// row has no comments but keeps the same order. Entries 7, 8 and 9 are pieces of one sentence
    /// with amounts inserted between them, such as "Saboteurs stole " + 3 + " Postulates and " + 50
    /// + " Glory points".
    /// </summary>
    readonly string[,] textConstantsCitadel = new string[,]{{
        " for ",//0
        "Price ",//1
        " postulates",//2
        "Attack",//3
        "Ignore",//4
        "Alert!\nUnder cover of night, enemy saboteurs penetrated the Citadel.",//5
        "Understood",//6
        "Because of your indifference\nSaboteurs stole ",//7
        " Postulates and ",//8
        " Glory points",//9
        "Visit The Temple",//10
        "Ruin",//11
        "Interesting place.\nIf we clear a little here, we can build something useful.\nLooks like it's not time for that yet.",//12
        "You have received Blessings", // 13
        "Choose Blessing", // 14
        "Accept", // 15
        "Next", // 16
        "End", // 17
        "Citadel", // 18
        "Menu", // 19
        "Close" // 20
    },
      {
          " за ",
          "Цена ",
          " постулатов",
          "Атаковать",
          "Игнорировать",
          "Тревога!\nПод покровом ночи в Цитадель проникли вражеские диверсанты.",
          "Понятно",
          "Из-за вашего безразличия\nДиверсанты похитили ",
          " Постулатов и ",
          " Очков славы",
          "Посетить",
          "Руины",
          "Интересное место. Если здесь немного расчистить,\nто можно будет построить, что-нибудь полезное.\nПохоже время для этого еще не пришло.",
          "Вы получили Благословения",
          "Выберете Благословение",
          "Принять",
          "Далее",
          "Конец",
          "Цитадель",
          "Меню",
          "Закрыть"
      }};
    /// <summary>
    /// n ranges from 0 to 20. Entries 18 ("Citadel") and 16 of the map table hold the same English
    /// word, but they belong to separate tables, so changing one does not change the other.
    /// </summary>
    public static string GetTextConstantCitadel(int n)
    {
        return instanse.textConstantsCitadel[instanse.language,n];
    }
    /// <summary>
    /// Long descriptions of the thirteen buildings, indexed by the same building number as
    /// templeNamesConstants: 0 is the Clinic and 12 the Hermit Tower. Entry 11, the merchant's
    /// shop, holds the same short note in both rows.
    /// </summary>
    readonly string[,] templeDescriptions = new string[,]
{{"In this building, White heroes take various\ntempering procedures that strengthen their Vitality.\nIncreases Vitality at the start of battle.",
"Rituals are regularly performed here to provide support\nfor the ancient forces that were on this land\nlong before the Whites and Blacks.\nIncreases the number of columns in battle.",
"Thanks to the ordinances performed by the servants here,\nPurification regenerates faster.\nIncreases the cooldown of Purify ability in combat.",
"Luck on the battlefield is the key to victory.\nThe development of this building increases the number\nof bonuses and Postulates that the liberated land gives rise to in battle.\nIncreases the chance of bonuses and Postulates appearing in battle.",
"The Patronage of the Grandmaster is the last hope\nof the White hero for salvation in case of defeat in battle.\nThe development of this building will reduce\nthe rate of self-depletion of Patronage.",
"Administration clerks work tirelessly to extract resources\nfrom White Hero Victories. Allows you to receive Postulates\nfor completing tasks and capturing enemy territories.",
"Experienced White Brothers do not sleep day and night,\npreventing saboteurs from entering the Citadel.\nTheir work reduces the likelihood of enemy sabotage in the Citadel.",
"The gunsmiths in this building work to help\nthe White Heroes in battle. New Tome slots and\na reduction in the cost of applying bonuses\nsignificantly increase the ability of heroes to resist the Black Horde.",
"In this building, the Inquisitors work\nwith dead and wounded saboteurs and ensure that\nthe White Hero's victories in Sabotage\nbring more Postulates and Glory Points.",
"A place to rest here, Copycats gather,\ntell each other about the exploits of the White Hero\nand dream of liberating the country. Some of them even\ndecide to take up arms and help with the liberation.",
"This building was built by the White Grandmaster himself.\nIt is from here that new White heroes appear,\nwho are the last hope for victory in the war.\nThis building has already been upgraded to the maximum.",
"  не требует описания Лавка торговца",
"The hermits of Whitehills survived even despite the rule of the Black Horde.\nBy studying the habits and weaknesses of our enemies\nand other secrets, they develop various rituals.\nA White Hero will receive a useful Blessing."
},
{"В этом здании Белые герои принимают\nразличные закаляющие процедуры, укрепляющие их Жизненную силу.\nУвеличивает величину Жизненной силы в начале битвы.",// 1
"Здесь регулярно проводятся ритуалы, обеспечивающие поддержку\nДревних Сил, которые были на этой земле задолго до Белых и Черных.\nУвеличивает количество колонн в битве.",// 2
"Благодаря таинствам проводимым служителями здесь,\nспособность Очищение в бою восстанавливается быстрее.\nУвеличивает скорость восстановления способности Очищение в бою.",//3
"Удача на поле боя залог победы.\nРазвитие этой постройки повышает количество бонусов и Постулатов,\nкоторые рождает освобождаемая в битве земля.\nУвеличивает вероятность появления в бою бонусов и Постулатов.",//4
"\"Покровительство Гроссмейстера\"\n- последняя надежда Белого героя на спасение в случае поражения в бою.\nРазвитие этой постройки снижает скорость само истощения покровительства.",// 5
"Клерки Администрации неустанно трудятся извлекая ресурсы\nиз Побед Белых героев. Позволяет получать Постулаты\nза выполнение заданий и захват вражеских территорий.",// 6
"Опытные Белые Братья не спят днем и ночью,\nмешая диверсантам проникать в Цитадель.\nИх труд снижает вероятность вражеских диверсий в Цитадели.",// 7
"Оружейники в этом здании трудятся для помощи Белым героям в бою.\nНовые слоты в Фолианте и снижение стоимости применения бонусов\nсущественно повышают способность героев противостоять Черной орде.",// 8
"В этом здании инквизиторы работают с погибшими и раненными диверсантами\nи добиваются того, чтобы победы в Диверсиях приносили больше\nПостулатов и Очков славы.",// 9
"Место для отдыха здесь собираются Подражатели,\nрассказывают друг другу о подвигах Белого героя\nи мечтают об освобождении страны.\nНекоторые из них даже решают взяться за оружие и помочь с освобождением.",// 10
"Это здание построено самим Белым Гроссмейстером.\nИменно отсюда появляются новые Белые герои,\nкоторые являются последней надеждой на победу в войне.\nЭто здание уже максимально улучшено.",//11
" не требует описания Лавка торговца",//12
"Отшельники Белогорья, выжили даже несмотря на правление Черной орды.\nИзучая повадки и слабости наших врагов и другие секреты, они разрабатывают\nразличные ритуалы. Белый герой, который исполнит случайный ритуал\nв начале сражения получит полезное Благословение."}};//13
    /// <summary>
    /// Texts for a building site that is not built yet, thirteen per row on the same building
    /// numbering as the temple tables. Each entry hints at what the finished building does. Entries
    /// 5, 10 and 11 hold the same short note in both rows.
    /// </summary>
    readonly string[,] ruinDescriptionsConstants = new string[,]
{{"Helps Heroes to survive in the battle during the Assault.\nBuild the Clinic for more details.",
"It will help against large groups of enemies during the Assault.\nBuild the Hall of the Ancients for more details.",
"It will help to get rid of traps during the Assault.\nBuild the Sanctuary of Purity for more details.",
"Will give more opportunities for attacking enemies during the Assault.\nBuild the Windmill of Fortune for more details.",
"Will ensure longer survival of the White hero during Escapes.\nBuild a Patronage Magnifier for more details.",
"   Администрация сразу построена",
"Will help reduce the number of Sabotage in the Citadel.\nBuild the Union of Brothers to learn more details.",
"Allows Heroes to use more abilities when Assault.\nBuild the Armory for more details.",
"It will help to take advantage of enemy Sabotage.\nBuild the Inquisition for more details.",
"Helps to find new allies to fight the Horde.\nBuild the Inn for more details.",
"   Храм Гроссмейстера сразу построен",
"   Торговец сразу построен",
"The hermit's sanctuary will be of great help in future Assaults.\nBuild the Hermit Tower for more details."
},
{ "Помогает Героям выживать в бою при Штурме.\nПостройте Лечебницу, чтобы узнать дополнительные подробности.",
"Поможет против больших групп врагов при Штурме.\nПостройте Чертог Древних, чтобы узнать дополнительные подробности.",
"Поможет избавляться от ловушек при Штурме.\nПостройте Оплот Чистоты, чтобы узнать дополнительные подробности.",
"Даст больше возможностей для атаки врагов при Штурме.\nПостройте Мельницу Удачи, чтобы узнать дополнительные подробности.",
"Обеспечит более длительное выживание Белого героя при Побегах.\nПостройте Концентратор Покровительства, чтобы узнать дополнительные подробности.",
"   Администрация сразу построена",
"Поможет сократить количество Диверсий в Цитадели.\nПостройте Союз Братьев, чтобы узнать дополнительные подробности.",
"Даст возможность Героям использовать больше способностей при Штурме.\nПостройте Оружейную, чтобы узнать дополнительные подробности.",
"Поможет извлекать пользую из вражеских Диверсий.\nПостройте Инквизицию, чтобы узнать дополнительные подробности.",
"Помогает найти новых союзников для борьбы с Ордой.\nПостройте Гостиницу, чтобы узнать дополнительные подробности.",
"   Храм Гроссмейстера сразу построен",
"   Торговец сразу построен",
"Убежище отшельников очень поможет при будущих Штурмах.\nПостройте Башню Отшельников, чтобы узнать дополнительные подробности."}};

    /// <summary>
    /// Building number n, from 0 to 12, in the row picked by the language field.
    /// </summary>
    public static string GetTempleDescription(int n)
    {
        return instanse.templeDescriptions[instanse.language, n];
    }
    /// <summary>
    /// Uses the same building number as GetTempleDescription. The same n yields the unbuilt text
    /// here and the built text there.
    /// </summary>
    public static string GetRuinDescription(int n)
    {
        return instanse.ruinDescriptionsConstants[instanse.language, n];
    }
    /// <summary>
    /// Per-level upgrade texts in Russian, a [13, 6] table. The row is the building number shared
    /// with the name tables, and the column is the upgrade level from 0 to 5. For example, row 0
    /// steps starting vitality from 100 to 175 in 15-unit steps. Row 11 holds six empty strings.
    /// </summary>
    readonly string[,] templeLevelUpgadesRus = new string[,]
{{
    "Стартовая жизненная сила 100 единиц",
    "Стартовая жизненная сила 115 единиц",
    "Стартовая жизненная сила 130 единиц",
    "Стартовая жизненная сила 145 единиц",
    "Стартовая жизненная сила 160 единиц",
    "Стартовая жизненная сила 175 единиц"
    },//0 
{"Возводится до 3х колонн",
    "Возводится до 4х колонн",
    "Возводится до 5-ти колонн",
    "Возводится до 6-ти колонн",
    "Возводится до 7-ми колонн",
   "Возводится до 8-ми колонн"
},//1 
{"Базовая скорость\nвосстановления способности Очищение",
"Скорость восстановления\nспособности Очищение увеличена",
"Скорость восстановления\nспособности Очищение увеличена",
"Скорость восстановления\nспособности Очищение увеличена",
"Скорость восстановления\nспособности Очищение увеличена",
"Скорость восстановления\nспособности Очищение увеличена"
},//2 
{"Шанс появления бонуса или Постулата 20%",
    "Шанс появления бонуса или Постулата 25%",
    "Шанс появления бонуса или Постулата 30%",
    "Шанс появления бонуса или Постулата 35%",
    "Шанс появления бонуса или Постулата 40%",
    "Шанс появления бонуса или Постулата 45%"},//3 
{"Базовая скорость\nистощения Покровительства",
"Снижение скорости\nистощения Покровительства",
"Снижение скорости\nистощения Покровительства",
"Снижение скорости\nистощения Покровительства",
"Снижение скорости\nистощения Покровительства",
"Снижение скорости\nистощения Покровительства" },//4 
{ "Нет бонусов",
"Выполнение каждого задания\nдает 2 Постулата",
    "Выполнение каждого задания\nдает 2 Постулата. Успешное завершение\nмиссии дает еще 2 Постулата",
    "Выполнение каждого задания\nдает 2 Постулата. Успешное завершение\nмиссии дает еще 4 Постулата",
    "Выполнение каждого задания\nдает 2 Постулата. Успешное завершение\nмиссии дает еще 6 Постулатов",
"Выполнение каждого задания\nдает 2 Постулата, Успешное завершение\nмиссии дает еще 8 Постулатов"
},//5
{ "Шанс диверсии после победы 45%",
    "Шанс диверсии после победы 40%",
    "Шанс диверсии после победы 35%",
    "Шанс диверсии после победы 30%",
    "Шанс диверсии после победы 20%",
    "Шанс диверсии после победы 10%"}//6 
,{ "Дает 3 слота под\nактивируемые бонусы умения",
"Дает 4 слота под\nактивируемые бонусы умения",
"Дает 5 слотов\nпод активируемые бонусы умения",
"Дает 6 слотов под\nактивируемые бонусы умения",
"Дает 6 слотов под активируемые\nбонусы умения. Снижает\n стоимость применения бонусов на 1",
"Дает 6 слотов под\nактивируемые бонусы умения. Снижает\nстоимость применения бонусов на 2"
},//7 
{ "Награда за отражение Диверсии\n1 Постулат и 50 Очков Славы",
"Награда за отражение Диверсии\n2 Постулата и 100 Очков Славы",
"Награда за отражение Диверсии\n3 Постулата и 150 Очков Славы",
"Награда за отражение Диверсии\n4 Постулата и 200 Очков Славы",
"Награда за отражение Диверсии\n5 Постулатов и 250 Очков Славы",
"Награда за отражение Диверсии\n6 Постулатов и 300 Очков Славы"
},//8 
{"Вероятность успеха подражателей 25%.\nВероятность Охоты на лидеров 20%",
    "Вероятность успеха подражателей 28%.\nВероятность Охоты на лидеров 30%",
    "Вероятность успеха подражателей 31%.\nВероятность Охоты на лидеров 40%",
    "Вероятность успеха подражателей 34%.\nВероятность Охоты на лидеров 50%",
    "Вероятность успеха подражателей 37%.\nВероятность Охоты на лидеров 60%",
    "Вероятность успеха подражателей 40%.\nВероятность Охоты на лидеров 70%"
},//9 
{"Создает новых героев",
"Создает новых героев",
"Создает новых героев",
"Создает новых героев",
"Создает новых героев",
"Создает новых героев" },//10 
{
    "",
    "",
    "",
    "",
    "",
"" },//11 
{ "Отшельники научат Героев\nпервым трем Благословениям.",
"Герои смогут изучить\nдополнительное случайное Благословение.",
    "Герои смогут изучить\nдополнительное случайное Благословение.",
    "Герои смогут изучить\nдополнительное случайное Благословение.",
    "Герои смогут изучить\nдополнительное случайное Благословение.",
"Герои смогут изучить\nдополнительное случайное Благословение."}//12 
};
    /// <summary>
    /// English counterpart of templeLevelUpgadesRus with the same [13, 6] shape and row order.
    /// Swapping the active table on a language change therefore keeps every building and level
    /// index pointing at the matching entry.
    /// </summary>
    readonly string[,] templeLevelUpgadesEng = new string[,]
{{
    "Starting Vitality 100 units",
    "Starting Vitality 115 units",
    "Starting Vitality 130 units",
    "Starting Vitality 145 units",
    "Starting Vitality 160 units",
    "Starting Vitality 175 units"
    },
{"Up to 3 columns are being built",
"Up to 4 columns are being built",
"Up to 5 columns are being built",
"Up to 6 columns are being built",
"Up to 7 columns are being built",
"Up to 8 columns are being built" },//1
{"Base cooldown for Purify",
"Purification ability cooldown increased",
"Purification ability cooldown increased",
"Purification ability cooldown increased",
"Purification ability cooldown increased",
"Purification ability cooldown increased"
},
{"20% chance of a bonus or Postulate",
    "25% chance of a bonus or Postulate",
    "30% chance of a bonus or Postulate",
    "35% chance of a bonus or Postulate",
    "40% chance of a bonus or Postulate",
    "45% chance of a bonus or Postulate" },//3
{"Base Patronage depletion rate",
"Patronage depletion rate reduction",
"Patronage depletion rate reduction",
"Patronage depletion rate reduction",
"Patronage depletion rate reduction",
"Patronage depletion rate reduction"
},//4
{ "No bonuses",
"Completing each task gives 2 Postulates",
    "Completing each task gives 2 Postulates. Successfully completing the mission grants 2 more Postulates",
    "Completing each task gives 2 Postulates. Successfully completing the mission grants 4 more Postulates",
    "Completing each task gives 2 Postulates. Successfully completing the mission grants 6 more Postulates",
"Completing each task gives 2 Postulates. Successfully completing the mission grants 8 more Postulates"},//5
{  "Chance of sabotage after victory 45%",
    "Chance of sabotage after victory 40%",
    "Chance of sabotage after victory 35%",
    "Chance of sabotage after victory 30%",
    "Chance of sabotage after victory 20%",
    "Chance of sabotage after victory 10%"}
,{ "Grants 3 slots for activated skill bonuses",
"Grants 4 slots for activated skill bonuses",
"Grants 5 slots for activated skill bonuses",
"Grants 6 slots for activated skill bonuses",
"Grants 6 slots for activated skill bonuses. Reduces the cost of applying bonuses by 1",
"Grants 6 slots for activated skill bonuses. Reduces the cost of applying bonuses by 2"
},//7
{ "Sabotage Reflection Reward\n1 Postulate 50 Glory points",
"Sabotage Reflection Reward\n2 Postulate 100 Glory points",
"Sabotage Reflection Reward\n3 Postulate 150 Glory points",
"Sabotage Reflection Reward\n4 Postulate 200 Glory points",
"Sabotage Reflection Reward\n5 Postulate 250 Glory points",
"Sabotage Reflection Reward\n6 Postulate 300 Glory points"
},//8
{"Copycats have a 25% success chance.\nLeaders Hunt 20% chance",
    "Copycats have a 28% success chance.\nLeaders Hunt 30% chance",
    "Copycats have a 31% success chance.\nLeaders Hunt 40% chance",
    "Copycats have a 34% success chance.\nLeaders Hunt 50% chance",
    "Copycats have a 37% success chance.\nLeaders Hunt 60% chance",
    "Copycats have a 40% success chance.\nLeaders Hunt 70% chance"
},//9
{"Creates new heroes",
"Creates new heroes",
"Creates new heroes",
"Creates new heroes",
"Creates new heroes",
"Creates new heroes" } ,//10
{
    "",
    "",
    "",
    "",
    "",
"" },//11
{ "The Hermits will teach the Heroes\nthe first three Blessings.",
"Heroes will be able to learn\nan additional random Blessing.",
    "Heroes will be able to learn\nan additional random Blessing.",
    "Heroes will be able to learn\nan additional random Blessing.",
    "Heroes will be able to learn\nan additional random Blessing.",
"Heroes will be able to learn\nan additional random Blessing."}//12
};
    /// <summary>
    /// The first index is the building number (0 to 12) and the second is the level (0 to 5), read
    /// from whichever table LANGUAGE selected last. For example, with English active, (3, 2)
    /// returns "30% chance of a bonus or Postulate". Before LANGUAGE is first set,
    /// templeLevelUpgrades is null and this call throws.
    /// </summary>
    public static string GetUpgradeDescription (int openedTemple, int imageNumber)
    {
        return instanse.templeLevelUpgrades[openedTemple, imageNumber];
    }
    /// <summary>
    /// Short building names for narrow labels, with \n splitting long names over two lines. Indices
    /// match templeNamesConstantsLong, where the same names have no breaks.
    /// </summary>
    readonly string[,] templeNamesConstants = new string[,]
    {//0 eng
        {
            "Clinic",//0
            "Hall of\nthe Ancients",//1
            "Sanctuary\nof Purity",//2
            "Fortune\nWindmill",//3
            "Patronage\nMagnifier",//4
            "Administration",//5
            "Union\nof Brothers",//6
            "Armory",//7
            "Inquisition",//8
            "Inn",//9
            "Temple of the\nGrandmaster",//10
            "Merchant's\nshop",//11
            "Hermit Tower"//12
        },
        {
            "Лечебница",//0
            "Чертог\nДревних",//1
            "Оплот\nЧистоты",//2
            "Мельница\nудачи",//3
            "Концентратор\nПокровительства",//4
            "Администрация",//5
            "Союз Братьев",//6
            "Оружейная",//7
            "Инкизиция",//8
            "Гостиница",//9
            "Храм\nГроссмейстера",//10
            "Лавка\nТорговца",//11
            "Башня\nОтшельников"//12
            } //1 rus
    };
    /// <summary>
    /// n ranges from 0 to 22. The table itself is defined further down. Field initializers run when
    /// the object is constructed, before Awake, so declaration order does not matter.
    /// </summary>
    public static string GetTextConstantsSturm(int n)
    {
        return instanse.sturmConstants[instanse.language, n];
    }
    /// <summary>
    /// n ranges from 0 to 7, in the stealthConstants layout.
    /// </summary>
    public static string GetTextConstantsStealth(int n)
    {
        return instanse.stealthConstants[instanse.language, n];
    }
    /// <summary>
    /// n ranges from 0 to 7. The layout matches stealthConstants entry for entry, so the same n
    /// gives the matching text in both modes.
    /// </summary>
    public static string GetTextConstantsSabotage(int n)
    {
        return instanse.sabotageConstants[instanse.language, n];
    }
    /// <summary>
    /// n ranges from 0 to 6, in the retreatConstants layout.
    /// </summary>
    public static string GetTextConstantsRetreat(int n)
    {
        return instanse.retreatConstants[instanse.language, n];
    }
  
    /// <summary>
    /// Returns the line-broken short name for building n, from 0 to 12.
    /// </summary>
    public static string GetTempleName(int n) { return instanse.templeNamesConstants[instanse.language, n]; }
    /// <summary>
    /// Full building names on one line, thirteen per row, indexed like templeNamesConstants.
    /// </summary>
    readonly string[,] templeNamesConstantsLong = new string[,]
    {{"Clinic",//0        
        "Hall of the Ancients",//1
        "Sanctuary of Purity",//2
        "Fortune Windmill",//3
        "Patronage Magnifier",//4
        "Administration",//5
        "Union of Brothers",//6
        "Armory",//7
        "Inquisition",//8
        "Inn",//9
        "Temple of the Grandmaster",//10
        "Merchant's shop",//11
        "Hermit Tower"//12
        },
    {"Лечебница",//0        
        "Чертог Древних",//1
        "Оплот Чистоты",//2
        "Мельница удачи",//3
        "Концентратор Покровительства",//4
        "Администрация",//5
        "Союз Братьев",//6
        "Оружейная",//7
        "Инкизиция",//8
        "Гостиница",//9
        "Храм Гроссмейстера",//10
        "Лавка Торговца",//11
        "Башня Отшельников"//12
    }};
    /// <summary>
    /// Same building number as GetTempleName, but without embedded line breaks.
    /// </summary>
    public static string GetLongTempleName (int n) { return instanse.templeNamesConstantsLong[instanse.language, n]; }
    /// <summary>
    /// Names of the six chess piece types sold in the shop, indexed 0 to 5 in the listed order:
    /// pawn, knight, king, queen, bishop, rook.
    /// </summary>
    readonly string[,] shopFigureNameConstants = new string[,]
    {
        {
            "Pawn",
            "Knight",
            "King",
            "Qween",
             "Bishop",
             "Rook"//5
        },
        {
            "Пешка",
            "Рыцарь",
            "Король",
            "Королева",
            "Офицер",
            "Ладья"//5
        }};
    /// <summary>
    /// n ranges from 0 to 5. The names are looked up only by position, so the order above defines
    /// what each number means.
    /// </summary>
    public static string GetFigureName (int n)
    {
        return instanse.shopFigureNameConstants[instanse.language, n];
    }
    /// <summary>
    /// Shop labels, ten per row. Entries 1, 4 and 5 end in a space or colon, so an amount can
    /// follow them directly.
    /// </summary>
    readonly string[,] shopConstantText = new string[,]
    {
        {
            "Select",
            "Buy for ",
            "Unused Glory Points:",
            "Citadel",
            "Postulates: ",
            "Glory Points: ",
            "Skyboxes",
            "Chessmen",
            "Cells",
            "Clan "
        },
        {
            "Выбрать",
            "Купить за ",
            "Неиспользованные очки славы:",
            "Цитадель",
            "Постулаты: ",
            "Очки Славы: ",
            "Скайбоксы",
            "Фигуры",
            "Клетки",
            "Клан "}
    };
    /// <summary>
    /// n ranges from 0 to 9, in the row picked by the language field.
    /// </summary>
    public static string GetTextConstantShop(int n)
    {
        return instanse.shopConstantText[instanse.language, n];
    }
    /// <summary>
    /// Clan banner pieces, eight per row. Entries 3 and 4 open and close the quotation marks around
    /// a clan name, and entry 5 is followed by a territory name and then entry 6, which begins with
    /// its own line break.
    /// </summary>
    readonly string[,] clanBannerPossibleConstants = new string[,]
    {
        {
            "Castle ",
            "Obelisk ",
            "Academy ",
            "Сlan \"",
            "\"",
            "Height control ",
            "\nreduces the cost of summoning a clan by half.",
            "Native Location "
        },
        {
            "Замок ",
            "Обелиск ",
            "Академия ",
            "Клан \"",
             "\"",
             "Контроль над высотой ",
             "\nснижает стоимость призыва клана в два раза.",
             "Родная локация "
        }};
    /// <summary>
    /// n ranges from 0 to 7. Callers build the banner sentence by joining entries with names in
    /// between.
    /// </summary>
    public static string GetTextConstantClanBanner(int n)
    {
        return instanse.clanBannerPossibleConstants[instanse.language, n];
    }
    /// <summary>
    /// Display names of the five assistant characters, indexed 0 to 4 in the order listed.
    /// </summary>
    readonly string[,] assitantNames = new string[,]
    {
        { "Architect Rosenthal",
            "General Ricard" ,
            "Commandant Balagur" ,
            "Merchant Giacomo",
            "Unstoppable Frida"},
        {
            "Архитектор Розенталь",
            "Генерал Рикард",
            "Комендант Балагур" ,
            "Торговец Джакомо",
            "Неудержимая Фрида"
        }};
    /// <summary>
    /// n ranges from 0 to 4, in the row picked by the language field.
    /// </summary>
    public static string GetAssistantName (int n)
    {
        return instanse.assitantNames[instanse.language, n];
    }

    /// <summary>
    /// Ten ruler titles in rising order. GetRullerTitle picks the column from campaign progress,
    /// one column per tenth.
    /// </summary>
    readonly string[,] rulerTitles = new string[,]
    {
        { "Little Known",
        "Encouraging",
        "Desperate",
        "Decisive",
        "Lucky",
        "Famous",
        "Inspiring",
        "Illustrious",
        "Triumphal",
        "Legendary"
        },//0
        {"Малоизвестный",
        "Обнадеживающий",
        "Отчаянный" ,
        "Решительный" ,
        "Удачливый" ,
        "Знаменитый",
        "Вдохновляющий" ,
        "Прославленный" ,
        "Триумфальный" ,
        "Легендарный" }
    };

    /// <summary>
    /// One rotation per ruler sprite, 36 entries, indexed 0 to 35. Each entry has only a Y
    /// component, either 0 or 180, so a sprite is either left as is or turned half a turn about the
    /// vertical axis.
    /// </summary>
    readonly Vector3[] rullerFaceRotation = new Vector3[]
    {
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 0, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 0, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 0, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 0, 0),
        new Vector3(0, 0, 0),
        new Vector3(0, 0, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 0, 0),
        new Vector3(0, 0, 0),
        new Vector3(0, 180, 0),
        new Vector3(0, 0, 0)
    };
    /// <summary>
    /// n must lie between 0 and 35, the length of rullerFaceRotation. Outside that range the array
    /// access throws IndexOutOfRangeException. Vector3 is a struct, so the caller receives its own
    /// copy.
    /// </summary>
    public static Vector3 GetRullerSpriteRotation(int n)
    {
        return instanse.rullerFaceRotation[n];
    }
    /// <summary>
    /// Maps campaign progress to one of ten titles by checking thresholds from 0.1 to 0.9 in
    /// ascending order and returning at the first one progress falls below. For example, 0.45 fails
    /// the checks up to 0.4 and passes &lt; 0.5, giving column 4 ("Lucky" in English). A value
    /// exactly on a threshold, such as 0.1, falls into the higher band.
    /// </summary>
    public static string GetRullerTitle()
    {
        // Read once, so every comparison below sees the same value.
        float progress = Store.CAMPAIGN_PROGRESS;
        // Negative progress also lands here and gets column 0.
        if (progress<0.1f)
        {
            return instanse.rulerTitles[instanse.language, 0];
        }
        else if (progress<0.2f)
        {
            return instanse.rulerTitles[instanse.language, 1];
        }
        else if (progress < 0.3f)
        {
            return instanse.rulerTitles[instanse.language, 2];
        }
        else if (progress < 0.4f)
        {
            return instanse.rulerTitles[instanse.language, 3];
        }
        else if (progress < 0.5f)
        {
            return instanse.rulerTitles[instanse.language, 4];
        }
        else if (progress < 0.6f)
        {
            return instanse.rulerTitles[instanse.language, 5];
        }
        else if (progress < 0.7f)
        {
            return instanse.rulerTitles[instanse.language, 6];
        }
        else if (progress < 0.8f)
        {
            return instanse.rulerTitles[instanse.language, 7];
        }
        else if (progress < 0.9f)
        {
            return instanse.rulerTitles[instanse.language, 8];
        }
        else
        {
            // Reached for 0.9 and anything above it, including values over 1, so the last title
            // needs no upper bound.
            return instanse.rulerTitles[instanse.language, 9];
        }
    }
    /// <summary>
    /// Battle texts, 23 per row, numbered by the English comments. Entries 6 to 11 are fragments
    /// joined around counts, as in "To Win - Complete " + 5 + " lines. Passed " + 2 + " out of " +
    /// 5. Entries 19 to 22 are result messages, each ending in a colon before a list of resources.
    /// </summary>
    readonly string[,] sturmConstants = new string[,]
    {
        {
            "Corruption Level",//0
            "Vitality", //1
            "Purify", //2
            "Vampirism", //3
            "Choose Blessing", //4
            "Guardian Angel", //5
            "To Win - Complete ", //6
            " lines. Passed ", //7
            " tasks. Completed ", //8
            " out of ", //9
            " tasks",//10
            "To Win - Complete ", //11
            "Reward for completing: ", //12
            "Goal accomplished.", //13
            "Restart", //14
            "To the Citadel", //15
            "Next", //16
            "Run away",//17
            "Lost a Hero", //18
            "This time it was not possible to overcome all the trials,\nbut you have collected few resources:", //19
            "You did a great job - Excellent!\nYou learned something and accumulated resources:", //20
            "These warriors of the horde are odd to the envoys of the White Grandmaster.\nYou have liberated another province of Whitehills from the enemy and were able to collect:", //21
            "This time, Sturm failed to break through the enemy lines.\nThe patronage of the White Grandmaster gives the hero a chance to run behind cover. Resources accumulated:"//22
        },
        {
            "Уровень скверны",
            "Жизненная сила",
            "Очищение",
            "Вампиризм",
            "Выберите Благословение",
            "Ангел Хранитель",
            "Для Победы - Выполните ",
            " линий. Пройдено ",//7
            " задачи. Выполнено ",
            " из ",
            " задач",
            "Для Победы - Преодолейте ",
            "Награда за выполнение: ",
            "Цель выполнена.",
            "Повторить",
            "В Цитадель",
            "Дальше",
            "Сбежать!",
            "Потерять героя",
            "В этот раз не удалость преодолеть все испытания,\nно вы собрали немного ресурсов:",
            "Прекрасно, вы со всем справились!\nКое-что узнали и накопили ресурсы:",
            "Эти воины орды нечета посланникам Белого Гроссмейстера.\nВы освободили от врага очередную провинцию Белогорья и смогли собрать:",
            "В этом Штурме не удалось прорвать вражеские порядки.\nПокровительство Белого гроссмейстера дает герою шанс добежать за укрытия. Ресурсов накоплено:"
        }};
    /// <summary>
    /// Leader-hunt texts, eight per row: title, goal, the "left to destroy" pieces at 2 to 4, the
    /// exit button, then the win and loss messages.
    /// </summary>
    readonly string[,] stealthConstants = new string[,]
{
    {
        "Leader Hunt",
        "Eliminate all enemy kings",
        "Left to destroy  ",
        "  out of  ",
        "  kings",
        "To Whitehills",
        "You were able to destroy all enemy leaders.\nCopycats will now fight more successfully.",
        "You failed and lost one Copycat.\nNow the castles will have to make up for the losses." },
    {
        "Охота на лидеров",
        "Уничтожьте всех вражеских королей",
        "Осталось уничтожить  ",
        "  из  ",
        "  королей",
        "В Белогорье",
        "Вы смогли уничтожить всех вражеских лидеров.\nТеперь Подражатели будут сражаться успешнее.",
        "Вы потерпели неудачу и потеряли одного Подражателя.\nТеперь замки должны будут восполнить потери."
    }};
    /// <summary>
    /// Night-sabotage texts with the same eight-entry layout as stealthConstants, so the two modes
    /// can share index numbers.
    /// </summary>
    readonly string[,] sabotageConstants = new string[,]
    {{
        "Night Diversion",
        "Eliminate all enemy saboteurs",
        "Left to destroy  ",
        "  out of  ",
        "  saboteurs",
        "To the Citadel",
        "You were able to destroy\neveryone saboteurs infiltrating the Citadel and got:",
        "You failed to stop all\nthe saboteurs who entered the Citadel. The saboteurs stole:"
    }
    ,
    {
        "Ночная Диверсия",
        "Уничтожьте всех вражеских диверсантов",
        "Осталось уничтожить  ",
        "  из  ",
        "  диверсантов",
        "В Цитадель",
        "Вы смогли уничтожить  всех,\nпроникших в Цитадель диверсантов и получили:",
        "Вы не смогли остановить всех,\nпроникших в Цитадель диверсантов. Диверсанты похитили:"
    }};
    /// <summary>
    /// Retreat texts, seven per row: title, death message, escape message, exit button, and the
    /// pieces at 4 to 6 that wrap the lines-passed counts.
    /// </summary>
    readonly string[,] retreatConstants = new string[,]
{{
    "Retreat!",
    "The hero spent all the White Grandmaster's Patronage, but did not have time to run to the shelter and died.\nTo summon a new hero, you will have to sacrifice one province. You have lost all accumulated resources:",
    "The hero was able to escape before the White Grandmaster's Patronage ran out.\nYou have saved all the accumulated resources:",
    "To the Citadel",
    "For salvation - overcome ",
    " lines. Passed ",
    " out of "
},
{
    "Побег!",
    "Герой растратил все Покровительство Белого гроссмейстера, но не успел добраться до укрытия и погиб.\nЧтобы призвать нового героя придется пожертвовать одной Провинцией. Вы потеряли все накопленные ресурсы:",
    "Герой смог сбежать до того, как Покровительство Белого Гроссмейстера иссякло.\nВы сохранили все накопленные ресурсы:",
    "В Цитадель",
    "Для спасения - Преодолейте ",
    " линий. Пройдено ",
    " из "
}};
    /// <summary>
    /// Points templeLevelUpgrades at the upgrade table for the current language. It is called from
    /// the LANGUAGE setter right after the language is stored.
    /// </summary>
    void RenameTempleUpgradesDescription()
    {
        // Reads instanse.language, not this.language. When called through the setter, both are the
        // same object.
        switch (instanse.language)
        {
            // Assigns a reference to the readonly table, not a copy. Both fields then refer to the
            // same array.
            case 0: templeLevelUpgrades = templeLevelUpgadesEng; break;
            case 1: templeLevelUpgrades = templeLevelUpgadesRus; break;
            // Logs a message and leaves templeLevelUpgrades as it was. Any value other than 0, 1
            // or 2 matches no case and has the same effect. On the first call, the table stays
            // null.
            case 2: Debug.Log("Забыл прописать данные для этого языка"); break;
        }
    }

    /// <summary>
    /// Returns the conversation table stored by the last LANGUAGE set, or null if LANGUAGE has
    /// never been set. The array itself is returned, so changes a caller makes to it are seen by
    /// every later caller.
    /// </summary>
    public static string[,] AllConverations()
    {
        return instanse.conversatios;        
    }
    /// <summary>
    /// Points at templeLevelUpgadesEng or templeLevelUpgadesRus, and is set only by
    /// RenameTempleUpgradesDescription.
    /// </summary>
    string[,] templeLevelUpgrades;
    /// <summary>
    /// Replaced on every LANGUAGE set with the array returned by
    /// ConversationsCarrier.GetDefiniteLanguageConversations, and read only through
    /// AllConverations.
    /// </summary>
    string[,] conversatios;
}
