/*
 * Fills the menu's bonus reference window with one selected bonus at a time, in one of two
 * languages. Start folds Store.LANGUAGE into a row index of 0 or 1. It then puts that row's font
 * on every listed Text, writes the fixed captions and shows entry 0. ChangeTexts takes a button
 * index and uses it twice: to pick a WeaponType from bonusopediaHints, whose
 * Store.instanse.DICT_DEFS definition gives name, abbreviation, cost, utility tier and icon, and
 * directly as the column of the local description and secondary-name tables. Those index-parallel
 * tables must therefore keep the same order and length of sixteen.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Контроллер окна описания бонусов, применяется в сцене Меню
/// </summary>
public class BonusopediaReflector : MonoBehaviour, IFontChanger
{
    /// <summary>
    /// possibleFonts is indexed by languageNumber, so it needs at least two entries. Element 0 goes
    /// with the English row of the text tables and element 1 with the Russian row.
    /// </summary>
    [Header("Блок смены шрифтов")]
    [SerializeField]
    private Font[] possibleFonts;
    /// <summary>
    /// ChangeFont replaces the font of every Text in this array. A Text left out of it keeps the
    /// font it was authored with, even when it shows Russian text, so every label on the window
    /// belongs here.
    /// </summary>
    [SerializeField]
    private Text[] allTextOnCanvas;
    /// <summary>
    /// All of these except backToMenuText are rewritten on every ChangeTexts call. backToMenuText
    /// is written once in Start from the fifth caption of constantTexts and then stays unchanged.
    /// </summary>
    [Header("Блок ключевых текстовых значений")]
    [SerializeField]
    private Text bonusNameText, secondaryBonusNameText, bonusAbbreviationText, bonusPriceAplicationText,
        bonusUtilityText, bonusDescriptionText,  backToMenuText;
    /// <summary>
    /// Receives the icon sprite reached through the definition's spriteIndex into
    /// Store.instanse.IconSprites. It is replaced on each selection.
    /// </summary>
    [SerializeField]
    private Image bonusImage;
    /// <summary>
    /// Caption labels filled only once in Start from constantTexts columns 0 to 3. Selecting
    /// another bonus does not touch them, so they only change if Start runs again.
    /// </summary>
    [Header("Блок вспомагательных текстовых значений")]
    [SerializeField]
    private Text abbreviationTitleText, aplicationTitleText, utilityTitleText, descritionTitleText;
    
    /// <summary>
    /// Вспомагательная переменная которая используется когда выбирается текущий бонус.
    /// </summary>
    private WeaponType tempWt;
    /// <summary>
    /// Текущий язык
    /// </summary>
    private int languageNumber;

    /// <summary>
    /// Полезность бонуса которая выбирается в зависимости от языка
    /// </summary>
    private string[,] possibleUtilities = new string[,] { { "extremely useful", "very useful", "situationally useful" }, {"крайне полезный", "очень полезный", "ситуативно полезный"}};
    /// <summary>
    /// Константные тексты окна бонусопедии, которые выбираются в зависимости от языка
    /// </summary>
    private string[,] constantTexts = new string[,]{ { "Skill abbreviation:", "Application cost:", "Utility:", "Description","Resume" }, { "Аббревиатура умения:", "Стоимость применения:", "Полезность:", "Описание","Вернуться" } };
    /// <summary>
    /// Описания бонусов которые выбираются в зависимости от языка
    /// </summary>
    private string[,] possibleDescription = new string[,] { {//descriptions english
        //[0]
      "The Gift of Fate bonus, unlike other types of bonuses, does not enter the inventory, but is used at the moment the White hero picks it up. The property of the bonus to replenish Vitality, which can be a real gift in some situations.\n\nWhen using it, Vitality is not consumed, but only increased.",
        //[1]
      "After applying the bonus, the Magic Arrow flies \"out of the hands\" of the White hero and moves straight vertically to the end of the game board, destroying all black figures in its path.\n\nWhen destroying black figures with a Magic Arrow, the White Hero does not restore Vitality, but instead cleanses the White Kingdom of Filth.",
        //[2]
      "Immediately after applying the Magic Explosion buff, nothing happens. However, after the next move made according to the chess rules, a magical explosion of 3 by 3 cells occurs around the cage on which the White hero stops. All black figures that fall into the affected area are destroyed.\n\nWhen black figures are destroyed by a Magic Explosion, the White Hero does not restore Vitality, but instead cleanses the White Kingdom of Filth.",
        //[3]
      "When using this bonus, 7 snow-white rooks come to the aid of the White hero, which quickly rush to the attack, moving straight horizontally. Each rook can destroy up to one black figure that gets in its way.\n\nThe rooks move 7 cages forward.\n\nWhen black figures are destroyed with the Support bonus, the hero does not restore Vitality, but instead cleanses the White kingdom of Corruption.",
        //[4]
      "First defensive bonus. Unlike the previously presented bonuses, Vampirism does not destroy black figures, but helps the hero restore Vitality. After activating Vampirism, the White hero restores twice the amount of Vitality.\n\nThe restoration of Vitality occurs as before when the black figures are destroyed according to chess rules.\n\nWhile Vampirism is active, a bar appears at the top of the screen showing how long the effect will last.",
        //[5]
      "Nothing happens immediately after the Respect bonus is applied. However, after the next move made according to the chess rules, all the black figures that are on the line on which the White hero turned out and on the two lines adjacent to it respectfully scatter from the board.\n\nWhen black figures are destroyed by a Respect buff, the White Hero does not restore Vitality, but instead cleanses the White Kingdom of Corruption.",
        //[6]
      "A bit like a Magic Arrow, but much more powerful and dangerous. Immediately after applying the Jericho bonus, a projectile flies out of the hands of the White hero, which flies straight horizontally. After the projectile hits the black figure, the projectile destroys the black figure and breaks into 4 fragments that fly in different directions. One fragment continues to fly straight. Each fragment that hits the black figure is also torn into 4 fragments and so on until all the fragments leave the playing field.\n\nWhen black figures are destroyed with the Jericho bonus, the White hero does not restore Vitality, but instead cleanses the White Kingdom of Corruption.",
        //[7]
      "From above, thirty-five stars fall on the playing field with an area of \u200B\u200B8 by 8 cells. When a star hits a black figure, that figure is destroyed. When a star hits a cell on the playing field, the star disappears. The stars fall in a different order each time, and some cells can avoid the fall of the star. Therefore, the effectiveness of the application depends on luck.\n\nWhen black figures are destroyed with the Starfall bonus, the White hero does not restore Vitality, but instead cleanses the White Kingdom of Corruption."  ,
        //[8]
      "After using the Curse bonus, the game freezes and prompts the player to choose a victim among the black figures. The victim can be located anywhere on the playing field. All black figures are highlighted. As soon as the victim is chosen, a curse symbol appears above it and after a few seconds the victim is destroyed by the Curse.\n\nWhen black figures are destroyed with the Curse bonus, the White hero does not restore Vitality, but instead cleanses the White Kingdom of Corruption.",
        //[9]
      "After using the Lava bonus in the first sixteen lines of the playing field, under all black figures that stand on cells of a certain color, the floor turns into lava for a few seconds. The lava destroys the black figures standing on it. The color of the cells on which lava appears is opposite to the color of the cell on which the White hero stands.\n\nWhen black figures are destroyed with the Lava bonus, the White hero does not restore Vitality, but instead cleanses the White Kingdom of Corruption.",
        //[10]
      "The Rage bonus does not destroy black figures. After using it, the White hero goes into a Rage for five turns. Each move the White hero must destroy an enemy figure according to chess rules. If he succeeds, then the move is not transferred to the black figures and the hero can attack again even if he is in the attack zone of the black figures.\n\nIn addition, the hero does not transform into a destroyed figure as usual, but remains in the same form, which allows you to plan your attack differently. As soon as the White hero misses, the Rage effect disappears. After the fifth move, the effect of Rage also disappears even if the player has destroyed the next black figure. After that, the game proceeds according to the usual rules.",
        //[11]
      "You have already met falling columns from both sides of the playing field. The columns collapse when you destroy the black kings and queens according to the rules of chess. If you destroy the king, the right or left columns collapse, depending on which part of the playing field the king is destroyed.. If you destroy the queen, all columns collapse.\n\nFalling blocks when colliding with black pieces destroy them and cleanse the White Kingdom of Corruption. The use of columns does not require the expenditure of Vitality. The efficiency of the columns increases depending on their number. Additional columns can be obtained by upgrading the House of the Ancients in the Citadel.",
        //[12]
      "The bonus is similar to the Magic Arrow bonus, but in addition to one magic arrow that flies straight ahead, 2 more magic arrows fly out that fly diagonally.\n\nWhen black figures are destroyed by a Three Arrows buff, the White Hero does not restore Vitality, but instead cleanses the White Kingdom of Corruption.",
        //[13]
      "The Shift Bonus gives the White Hero the ability to shift to the left or right of his current horizontal position. After activating the bonus, two arrows appear next to the White hero. After clicking on the arrow, the White hero will move one cell in the corresponding direction. You must click on the arrow. After the shift, the move falls to the black horde.\n\nIf during the shift the White hero moves to a square with a black figure, it is considered to be destroyed according to chess rules.",
        //[14]
      "After applying the Teleportation Bonus, the White hero moves five lines forward to the same horizontal position. If a black figure was located on such a position, it is destroyed with the consequences that are caused by the destruction according to the rules of chess.\n\nAll black pieces that remain behind the White hero on the lines from the first to the fifth disappear without consequences for the player's vitality and Corruption.",
        //[15]
      "During the Storm, the White hero encounters traps. The further the hero gets into the territory of the enemy, the more traps he comes across. Some traps take away Vitality, others increase Corruption. Traps also buff enemies passing through them.\n\nYou can get rid of traps by using Purify.The Purify ability is always available to the hero, but it requires a long cooldown. When receiving the Purify bonus on the battlefield, the Purify skill recharges instantly. To use it, you need to click on a special button at the bottom of the screen.\nAfter use, a wave sweeps across the playing field that destroys all active traps and temporarily reduces the number of newly created traps." } ,


        //descriptions rus
        {//[0]
        "Бонус Подарок судьбы в отличии от других видов бонусов не попадает в инвентарь, а используется в момент подбора Белым героем. Свойство бонуса пополнять запасы жизненной силы, что может быть настоящим подарком в некоторых ситуациях.\n\nПри его использовании жизненная сила не расходуется, а только увеличивается.",
        //[1]
      "После применения бонуса Магическая стрела вылетает \"из рук\" Белого героя и движется прямо по вертикали до конца игровой доски, уничтожая все черные фигуры на своем пути.\n\nПри уничтожении черных фигур Магической стрелой, Белый герой не восстанавливает жизненную силу, но зато очищает Белое королевство от Скверны.",
        //[2]
      "Сразу после применения бонуса Магический взрыв ничего не происходит. Однако после следующего хода сделанного по шахматным правилам вокруг клетки на которой остановится Белый герой происходит магический взрыв площадью 3 на 3 клетки. Все черные фигуры попадающие в площадь поражения уничтожаются.\n\nПри уничтожении черных фигур Магическим взрывом Белый герой не восстанавливает жизненную силу, но зато очищает Белое королевство от Скверны.",
        //[3]
      "При использования этого бонуса на помощь Белому герою приходят 7 белоснежных ладей, которые стремительно бросаются в атаку, двигаясь прямо по горизонтали. Каждая ладья может уничтожить до одной черной фигуры, которая попадается ей на пути.\n\nЛадьи двигаются на 7 клеток вперед.\n\nПри уничтожении черных фигур бонусом Поддержка герой не восстанавливает жизненную силу, но зато очищает Белое королевство от Скверны.",
        //[4]
      "Первый защитный бонус. В отличии от ранее представленных бонусов Вампиризм не уничтожает черные фигуры, а помогает герою восстанавливать жизненную силу. После активации Вампиризма Белый герой восстанавливает жизненную силу в двойном объеме.\n\nВосстановление жизненной силы происходит как и раньше при уничтожении черных фигур по шахматным правилам.\n\nВо время действия Вампиризма в верхней части экрана появляется шкала показывающая как долго будет продолжаться действие эффекта.",
        //[5]
      "Сразу после применения бонуса Уважение ничего не происходит. Однако после следующего хода сделанного по шахматным правилам все черные фигуры которые, находятся на линии на которой оказался Белый  герой и на двух соседних с ней линиях почтительно разлетаются с доски.\n\nПри уничтожении черных фигур бонусом Уважение Белый герой не восстанавливает жизненную силу, но зато очищает Белое королевство от Скверны.",
        //[6]
      "Немного напоминает Магическую стрелу, но гораздо мощнее и опасней. Сразу после применения бонуса Иерихон \"из рук\" Белого героя вылетает снаряд который летит прямо по горизонтали. После попадания снаряда в черную фигуру, снаряд уничтожается черную фигуру и разрывается на 4 осколка, которые летят в разные стороны. Один осколок продолжает полет прямо. Каждый осколок попавший в черную фигуру также разрывается на 4 осколка и так до тех пор пока все осколки не покинут игровое поле.\n\nПри уничтожении черных фигур бонусом Иерихон Белый герой не восстанавливает жизненную силу, но зато очищает Белое королевство от Скверны.",
        //[7]
      "Сверху на игровое поле площадью 8 на 8 клеток обрушивается  тридцать пять звезд. При попадании звезды в черную фигуру эта фигура уничтожается. При попадании звезды в клетку игрового поля звезда исчезает. Звезды каждый раз падают в разном порядке и некоторые клетки могут избежать падения звезды. Поэтому эффективность применения зависит от удачи.\n\nПри уничтожении черных фигур бонусом Звездопад Белый герой не восстанавливает жизненную силу, но зато очищает Белое королевство от Скверны.",
        //[8]
      "После использования бонуса Проклятие игра замирает и предлагает игроку выбрать жертву среди черных фигур. Жертва может находится в любой точке игрового поля. Все черные фигуры при этом выделяются. Как только жертва выбрана над ней появляется символ проклятия и через несколько секунд жертва уничтожается проклятием.\n\nПри уничтожении черных фигур бонусом Проклятие Белый герой не восстанавливает жизненную силу, но зато очищает Белое королевство от Скверны.",
        //[9]
      "После использования бонуса Лава в первых шестнадцати линиях игрового поля под всеми черными фигурами, которые стоят на клетках определенного цвета пол на несколько секунд превращается в лаву. Лава уничтожает черные фигуры стоящие на ней. Цвет клеток на которых появляется лава противоположен цвету клетки на которой стоит Белый герой.\n\nПри уничтожении черных фигур бонусом Лава Белый герой не восстанавливает жизненную силу, но зато очищает Белое королевство от Скверны.",
        //[10]
      "Бонус Ярость не уничтожает черные фигуры. После его использования Белый герой впадает в ярость на пять ходов. Каждый ход Белый герой должен уничтожать вражескую фигуру по шахматным правилам. Если это ему удается то ход не передается черным фигурам и герой может атаковать повторно даже если он находится в зоне атаки черных фигур.\n\nКроме того герой не преобразуется в уничтоженную фигуру как обычно, а остается в той же форме, что позволяет по другому планировать свою атаку. Как только Белый герой промахивается эффект Ярости исчезает. После пятого хода эффект ярости так же исчезает даже если герой уничтожил очередную черную фигуру. После этого игра идет по обычным правилам.",
        //[11]
      "Вы уже встречали падающие колонны с обоих сторон игрового поля. Колонны обрушиваются когда вы уничтожаете черных королей или ферзей по правилам шахмат. Если вы уничтожаете короля обрушиваются правые или левые колонны в зависимости от того в какой части игрового поля унитожен король. Если вы уничтожаете ферзя обрушиваются все колонны.\n\nПадающие блоки при столкновении с черными фигурами уничтожают их и очищают Белое королевство от Скверны. Применение колон не требует расхода жизненной силы. Эффективность колонн повышается в зависимости от их количества. Дополнительные колонны можно получить улучшив Дом древних в Цитадели.",
        //[12]
      "Бонус подобен бонусу Магическая стрела, но в дополнение к одной магической стреле которая летит строго прямо вылетают еще 2 магические стрелы, которые летят по диагоналям.\n\nПри уничтожении черных фигур бонусом Три стрелы Белый герой не восстанавливает жизненную силу, но зато очищает Белое королевство от Скверны.",
        //[13]
      "Бонус Сдвиг дает Белому  Герою возможность сдвинутся влево или вправо от его текущей позиции по горизонтали. После активации бонуса рядом с Белым героем появляются две стрелки. После нажатия на стрелку Белый герой переместится на одну клетку в соответствующую сторону. Нажать на стрелку нужно обязательно. После сдвига ход попадает к черной орде.\n\nЕсли в процессе сдвига Белый герой перемещается на клетку с черной фигурой считается, что она уничтожается по шахматным правилам.",
        //[14]
      "После применения Бонуса Телепортация Белый  герой перемещается на пять линий вперед на ту же позицию по горизонтали. Если на такой позиции была расположена черная фигура она уничтожается с последствиями, которые вызываются уничтожением по шахматным правилам.\n\nВсе черные фигуры, которые остаются за спиной Белого героя на линиях от первой до пятой исчезают без последствий для Жизненной силы игрока и Скверны.",
        //[15]
      "При Штурме часто встречаются ловушки. Чем дальше Белый герой на территории врага тем больше ловушек ему попадается. Одни ловушки отнимают Жизненную силу, другие увеличиваю Скверну. Ловушки так же усиливают проходящих по ним врагов.\n\nИзбавится от ловушек можно использовав Очищение. Очищение есть у героя всегда, но оно требует длительной перезарядки. При получении бонуса на поле боя способность Очищение перезаряжается мгновенно. Для использования нужно нажать на особую кнопку внизу экрана.\nПосле использования по игровому полю проносится волна, которая уничтожает все активные ловушки и временно уменьшает количество вновь создаваемых ловушек." } };
    /// <summary>
    /// Массив названий бонусов которые выбираются в зависимости от языка
    /// </summary>
    private string[,] possibleBonusNames = new string[,] { { "Gift of Fate", "Magic Arrow", "Magic Explosion", "Support", "Vampirism", "Respect", "Jericho", "Starfall", "Curse", "Lava", "Rage", "Columns", "Three Arrows", "Shift", "Teleport", "Purify"},
        { "Подарок судьбы", "Магическая стрела", "Магический взрыв", "Поддержка", "Вампиризм", "Уважение", "Иерихон", "Звездопад", "Проклятие", "Лава", "Ярость", "Колонны", "Три стрелы", "Сдвиг", "Телепортация", "Очищение" } };
    //Массив, сопоставляющий кнопки с экрана и бонусы из виддов оружия
    private WeaponType[] bonusopediaHints = new WeaponType[] { WeaponType.giftOfFate, WeaponType.rocket, WeaponType.grenade,
        WeaponType.support, WeaponType.vampirism, WeaponType.respect, WeaponType.jericho, WeaponType.starfall, WeaponType.curse, WeaponType.lava, WeaponType.rage, WeaponType.columns, WeaponType.threeRocket, WeaponType.shift, WeaponType.teleport, WeaponType.purify};


    /// <summary>
    /// Order matters here: languageNumber must be set before ChangeFont and the caption lookups,
    /// because all of them index by it. Otherwise the field's default of 0 would give English fonts
    /// and captions whatever the stored language is.
    /// </summary>
    private void Start()
    {
        // The modulo folds any non-negative language code into the two rows the tables hold. Even
        // codes give 0, the English row, and odd codes give 1, the Russian row; for example, a
        // code of 3 gives 1 and a code of 4 gives 0.
        languageNumber = Store.LANGUAGE % 2;
        // Puts the language's font on every Text in allTextOnCanvas, including the captions about
        // to be filled, so fonts and texts switch together.
        ChangeFont();
        // The constantTexts columns follow the captions: 0 is abbreviation, 1 is application cost,
        // 2 is utility, 3 is description and 4 is the back-button label.
        abbreviationTitleText.text = constantTexts[languageNumber, 0];
        aplicationTitleText.text = constantTexts[languageNumber, 1];
        utilityTitleText.text = constantTexts[languageNumber, 2];
        descritionTitleText.text = constantTexts[languageNumber, 3];
        // Column 4 holds the back-button label ("Resume" or "Вернуться"). Because it lives in the
        // same table as the captions, each constantTexts row needs five columns.
        backToMenuText.text = constantTexts[languageNumber, 4];
        // Shows the first button's bonus, index 0 (WeaponType.giftOfFate, "Gift of Fate"), so the
        // window opens with a bonus already filled in rather than with empty fields.
        ChangeTexts(0);
    }

    /// <summary>
    /// Изменение шрифта на окне Бонусопедии в зависимости от языка
    /// </summary>
    public void ChangeFont()
    {
        // Walks the whole serialized list on each call. Calling this again after languageNumber
        // changes reapplies the fonts, and an empty list simply leaves everything unchanged.
        foreach (Text i in allTextOnCanvas)
        {
            // Every Text gets the same font, the one at position languageNumber, so a language row
            // of 1 needs a second font in possibleFonts.
            i.font = possibleFonts[languageNumber];
        }
    }

    /// <summary>
    ///  Изменение текстовой части окна Бонусопедии: название, аббревиатура, стоимость применения, полезность, описание, краткое название, изображение
    /// </summary>
    /// <param name="index">Номер кнопки бонуса, по которому выбирается бонус из массива bonusopediaHints</param>
    public void ChangeTexts(int index)
    {
        // index must lie in 0 to 15, the range of bonusopediaHints; a value outside it throws
        // IndexOutOfRangeException here, before any field is changed. tempWt holds the chosen type
        // for the four dictionary lookups below.
        tempWt = bonusopediaHints[index];
        // The main name comes from the Store definition's hisName, not from the local per-language
        // tables. This line does not use languageNumber.
        bonusNameText.text = Store.instanse.DICT_DEFS[tempWt].hisName;
        // The definition's letter string is what appears as the abbreviation under the
        // abbreviation caption.
        bonusAbbreviationText.text = Store.instanse.DICT_DEFS[tempWt].letter;
        // The cost shown is the definition's applicationPrice turned into text, for example a
        // price of 3 shows "3".
        bonusPriceAplicationText.text = Store.instanse.DICT_DEFS[tempWt].applicationPrice.ToString() ?? "";
        // letterColor doubles as the utility tier. It selects column 0 ("extremely useful"), 1
        // ("very useful") or 2 ("situationally useful") in the language row, so each definition
        // reached from bonusopediaHints must keep letterColor within 0 to 2. For example,
        // letterColor 1 with languageNumber 1 shows "очень полезный".
        bonusUtilityText.text = possibleUtilities[languageNumber, Store.instanse.DICT_DEFS[tempWt].letterColor];
        // The description is read by button index, not by WeaponType, so the columns of
        // possibleDescription must line up with bonusopediaHints. For example, index 1 maps to
        // WeaponType.rocket and to the "Magic Arrow" description, and index 12 maps to
        // WeaponType.threeRocket and to "Three Arrows". Reordering one table without the others
        // pairs a bonus with the wrong text.
        bonusDescriptionText.text = possibleDescription[languageNumber,index];
        // This shows the local name chosen by language, while bonusNameText above shows the
        // definition's hisName, so the two labels come from different sources and can differ.
        secondaryBonusNameText.text = possibleBonusNames[languageNumber, index];
        // The definition's spriteIndex is a position in Store.instanse.IconSprites, so that sprite
        // array must reach every spriteIndex used by the sixteen bonuses listed here.
        bonusImage.sprite = Store.instanse.IconSprites[Store.instanse.DICT_DEFS[tempWt].spriteIndex];
    }

}
