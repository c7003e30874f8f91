/*
 * Localizes the temple screen. It picks a language row from Store.LANGUAGE, assigns the matching
 * font to every listed Text, and fills the button labels, counters and player name from fixed
 * two-language string tables. DelayedStart is the entry point and has to run first: it fetches the
 * AnimatedTextSimple component and sets languageNumber, which ChangeFont, DelayedDysplay and
 * ChangeStoryText all read. One second after DelayedStart, the temple title is handed to
 * AnimatedTextSimple for animated display. ChangeStoryText and UpdateRevilations can be called
 * afterwards to swap the chapter texts or refresh the revelation counter without touching the
 * other labels.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every string table here is indexed as [language, item], with row 0 holding English and row 1
/// Russian. possibleFonts follows the same order, so entry 0 is applied with English text and entry
/// 1 with Russian, and it needs at least two entries. The % 2 in DelayedStart and ChangeFont limits
/// every language index to 0 or 1.
/// </summary>
public class TempleReflector : MonoBehaviour, IFontChanger
{
    //  Здесь происходит смена многочисленных текстов на сцене в зависимости от того, какой язык выбран,
    //      а также смена шрифта в зависимости от выбранного языка.
    [Header("Блок смены шрифтов")]
    [SerializeField]
    private Font[] possibleFonts;

    /// <summary>
    /// Only the Text components listed here get their font replaced in ChangeFont. The named labels
    /// below receive new text in any case, but they get a new font only if they also appear in this
    /// array.
    /// </summary>
    [SerializeField]
    private UnityEngine.UI.Text[] allTextOnCanvas;

    /// <summary>
    /// These three button labels are filled once in DelayedStart from constantText columns 2, 1 and
    /// 0, so they keep the language chosen at that moment.
    /// </summary>
    [Header("Тексты на кнопках")]
    [SerializeField]
    private Text closeFreskaText;
    [SerializeField]
    private Text backToCitadelText;
    [SerializeField]
    private Text prologueText;
    

    /// <summary>
    /// chapterNameText and descriptionText stay unchanged until ChangeStoryText is called with a
    /// chapter index.
    /// </summary>
    [SerializeField]
    private Text chapterNameText;
    [SerializeField]
    private Text descriptionText;
    /// <summary>
    /// Filled from Store.PLAYER_NAME once and not updated by this class afterwards.
    /// </summary>
    [SerializeField]
    private Text playerNameText;
    /// <summary>
    /// Shows the revelation count passed to DelayedStart and later to UpdateRevilations; unlike the
    /// postulate label, it is not read from Store.
    /// </summary>
    [SerializeField]
    private Text revilationsValueText;
    /// <summary>
    /// Set once from Store.POSTULATES in DelayedStart and never refreshed here.
    /// </summary>
    [SerializeField]
    private Text postulateValueText;

    /// <summary>
    /// The columns are 0 for the prologue button, 1 for the citadel button, 2 for the close-fresco
    /// button and 3 for the temple title shown by DelayedDysplay. Both rows must keep this column
    /// order, because each caller uses a fixed column number.
    /// </summary>
    private string[,] constantText = new string[,] { { "Prologue", "Citadel", "Close Fresco", "Temple of the Grandmaster" }, { "Пролог", "Цитадель", "Закрыть фреску", "Храм Гроссмейстера" } };

    /// <summary>
    /// There are five columns, one per chapter, so the valid indices for ChangeStoryText are 0 to
    /// 4. Chapter n is shown as Roman numeral n + 1; for example, index 2 gives Chapter III.
    /// </summary>
    private string[,] chapterNames = new string[,] {
        { "Chapter I","Chapter II","Chapter III","Chapter IV","Chapter V" }
        ,{ "Глава I","Глава II","Глава III","Глава IV","Глава V" }
    };

    /// <summary>
    /// This table has the same 2 by 5 shape as chapterNames. Column n must describe the same
    /// chapter as chapterNames column n, because ChangeStoryText reads both with one index. A C#
    /// rectangular array initializer rejects rows of unequal length at compile time, so both
    /// languages always carry the same number of chapters. The \t and \n escapes inside the strings
    /// are the indents and paragraph breaks that the Text component displays.
    /// </summary>
    private string[,] chaptersDescriptions = new string[,] {
        { "\tThe kingdoms of Blackwoods and Whitehills have long been neighbors. Like many neighbors, they have long " +
            "been at enmity with each other in the struggle for territory and resources. Both kingdoms, as well as their warriors, " +
            "were somewhat very similar to each other, but each side had too different beliefs and values. Neither side was ready " +
            "to give them up. In each kingdom, they firmly believed in the truth of their path and were always ready to prove to " +
            "their opponent that they were right on the battlefield. The forces were approximately equal and no one could take up in " +
            "that fight. In those days, skirmishes were more local in nature.\n\n" +
            "\tAnd suddenly, one day, a previously unseen evil and very strong Enemy appeared nearby. The Enemy was seriously going to " +
            "subjugate the whole world around him to his will, and simply wipe all those who disagreed from the face of the earth. It " +
            "soon became clear that there was no other way to stop this threat than to unite all forces for the sake of victory. " +
            "Blackwoods and Whitehills became allies and with great difficulty won the terrible war against the Enemy. " +
            "Immediately after the victory, Blackwoods and Whitehills decided to thank each other for mutual assistance and concluded " +
            "\"Peace for All Time\". Each pledged to respect the interests and values of the other side and never encroach on the " +
            "territory and order of the neighboring kingdom.",
          "\tThus passed the years of peace and rest. Over time, the inhabitants of Whitehills, who were once brave " +
            "warriors who were not afraid of any enemies, completely lost the habit of difficulties and dangers.\n\n" +
            "\tBelieving that \"Peace for All Time\" really came forever, they eventually began to doubt the value of " +
            "their beliefs and their special path. At first, simply doubting, and later, even starting to ridicule " +
            "their ideals and their history, the inhabitants of Whitehills, without noticing it, began to quickly " +
            "destroy their country. Many admirers of the values of Blackwoods appeared. Here and there, spots of " +
            "black territories began to appear on the map of Whitehills, where residents, spitting on the achievements " +
            "and successes of their ancestors, began to glorify only the values of Blackwoods.\n\n" +
            "\tAfter a while, it became clear that despite the abandonment of the war on the battlefields, in which " +
            "the brave warriors of Whitehills once could not be defeated long ago, the leaders of Blackwoods did not abandon " +
            "their hostile intentions. For many years of \"Peace for All Time\" Blackwoods secretly fought for the minds " +
            "of white fighters and achieved significant success in this war.\n\n" +
            "\t\tAnd at that moment, when the entire territory of Whitehills was covered with black spots of supporters of " +
            "another path, the leaders of Blackwoods declared that \"Peace for All Time\" was outdated and no one needed " +
            "it anymore.",
          "\n\tOvernight, a great war broke out between the two kingdoms. A war in the possibility of starting, which " +
            "many in Whitehills no longer believed for a long time.\n\n" +
            "\tThe leaders of Blackwoods proclaimed as their goal nothing less than the complete destruction of their " +
            "old neighbor. The destruction of his ideals, the memory of history and the exploits and victories of the past. " +
            "The white way must be forgotten forever.\n\n" +
            "\tAlmost immediately, Black went over to the most decisive offensive. Wave after wave of new black warriors " +
            "entered the territory of Whitehills and there was no end to them. From that time on, the army of Blackwoods " +
            "began to be called nothing more than the Black Horde.\n\n" +
            "\tDue to the past many years of well-fed \"Peace for All Time\" and the cunning policy of the leaders of the " +
            "Blackwoods, there are significantly more black territories on the map than white ones. Less territory means " +
            "less resources. Less resources means fewer fighters. Fewer fighters means fewer wins.",
          "\tBoth sides, as in the distant past, bravely rushed into battle. But this time the forces were too unequal. " +
            "Very soon, the kingdom of Whitehills began to rapidly lose this hopeless war. More and more territories " +
            "became black spots. The black kings, during the offensive of the Horde, sowed Corruption on the white land. " +
            "Thus, they significantly accelerated the capture of Whitehills, suppressing the remnants of the white army " +
            "and breaking their ability to resist decisively.\n\n" +
            "\tAnd on that day, when the black cover covered almost the entire territory of Whitehills, an old man, fancifully " +
            "dressed and hitherto unknown to anyone, came to the Citadel. He called himself the White Grandmaster.\n\n" +
            "\tAfter waiting a little while for everyone to get a good look at him, the White Grandmaster said what everyone " +
            "had already understood for a long time: \"You cannot win in this way. For every 10 of your fighters, the enemies " +
            "will put 200 of their own. Your courage is not enough. Your death is near.\"",
          "\tImmediately, a dissatisfied murmur arose all around. And the Grandmaster calmly continued:\n" +
            "\t\"But there is still hope for you. I will create a \"Temple of the Grandmaster\" that will summon the " +
            "White Hero to defend Whitehills. The White Hero will have the fortitude of dozens of enemy fighters. " +
            "He will restore his vitality when destroying enemies. He will use not only combat tricks of the brave " +
            "men of the past, but also various special abilities gifts from the land of Whitehills.\n" +
            "\tTaking away the power of defeated enemies, he will take on their disguise and continue the fight in a " +
            "new form.\n" +
            "\tBut beware! If the hero dies in battle, the retribution will be great. It will be possible to summon a " +
            "new Hero only in exchange for the loss of one territory of Whitehills.\"\n\n" +
            "\tThere was nothing to do, the war was almost lost, and the white people, after conferring, decided to accept " +
            "the help of the mysterious Grandmaster. A few days later, the \"Temple of the Grandmaster\" arose in the White " +
            "Citadel and the first White hero was summoned.\n\n" +
            "\tThus began the campaign for the liberation of the White Kingdom..." },
        { "\tИздавна королевства Чернолесье и Белогорье были соседями. Как и многие соседи они долгое время " +
            "враждовали между собой в борьбе за территорию и ресурсы. Оба королевства, а также их воины, были чем-то " +
            "очень похожи друг на друга, но у каждой стороны были слишком разные убеждения и ценности. Ни одна из " +
            "сторон не готова была от них отказаться. В каждом королевстве свято верили в истинность своего пути и " +
            "всегда готовы были доказать оппоненту свою правоту на поле боя. Силы были примерно равны и никто не мог " +
            "взять вверх в той борьбе. В те времена стычки носили скорее локальный характер.\n\n" +
            "\tИ вдруг однажды поблизости появился невиданный ранее злой и очень сильный Враг. Враг всерьез собирался " +
            "подчинить своей воле весь окружающий его мир, а всех несогласных попросту стереть с лица земли. Уже скоро " +
            "стало понятно, что нет другого способа остановить эту угрозу кроме как объединить все силы ради победы. " +
            "Чернолесье и Белогорье стали союзниками и с большим трудом победили в страшной войне против Врага. Сразу же " +
            "после победы Чернолесье и Белогорье решили отблагодарить друг друга за взаимопомощь и заключили \"Мир на Все " +
            "времена\". Каждый обязался уважать интересы и ценности другой стороны и никогда не посягать на территории и " +
            "порядки соседнего королевства.",
          "Так прошли годы мира и покоя. Со временем жители Белогорья, которые когда-то были храбрыми воинами не боящимися " +
            "никаких врагов, совсем отвыкли от трудностей и опасностей.\n\n" +
            "\tПоверив в то, что \"Мир на Все времена\" и правда пришел навечно, они со временем начали сомневаться в ценности " +
            "своих убеждений и своего особого пути. Сперва просто сомневаясь, а в последствии, начав даже высмеивать свои " +
            "идеалы и свою историю, жители Белогорья сами того не замечая стали быстро разрушать свою страну. Появилось " +
            "множество поклонников ценностей Чернолесья. То тут, то там на карте Белогорья начали появляться пятна черных " +
            "территорий, где жители наплевав на достижения и успехи своих предков начали славить только ценности Чернолесья.\n\n" +
            "\tЧерез некоторое время стало ясно, что несмотря на отказ от войны на полях сражений в которой храбрых воинов " +
            "Белогорья когда-то давно невозможно было победить, лидеры Чернолесья не отказались от своих враждебных " +
            "намерений. Многие годы \"Мира на все времена\" Чернолесье тайно воевало за умы белых бойцов и добилось " +
            "в этой войне значительных успехов.\n\n" +
            "\tИ в тот момент когда все территория Белогорья покрылась черными пятнами сторонников другого пути лидеры Чернолесья " +
            "заявили, что \"Мир на все времена\" устарел и больше никому не нужен.",
          "\n\tВ одночасье между двумя королевствами разразилась большая война. Война в возможность начала, которой многие в " +
            "Белогорье давно уже не верили.\n\n" +
            "\tЛидеры Чернолесья провозгласили своей целью не много ни мало - полное уничтожение своего давнего соседа.  Уничтожение " +
            "его идеалов, памяти об истории и о подвигах и победах прошлого. Белый путь должен быть забыт навсегда.\n\n" +
            "\tПочти сразу черные перешли к самому решительному наступлению. Волна за волной все новые черные воины входили на территорию " +
            "Белогорья и не было им конца и края. С этих пор армию Чернолесья стали называть не иначе как Черной ордой.\n\n" +
            "\tИз-за прошлых многих лет сытого \"Мира на все Времена\" и хитроумной политики лидеров Чернолесья, черных территорий на карте " +
            "стало значительно больше чем белых. Меньше территорий значит меньше ресурсов. Меньше ресурсов значит меньше бойцов. " +
            "Меньше бойцов значит меньше побед.",
          "\tОбе стороны как и в далеком прошлом храбро бросались в бой. Но на этот раз силы были слишком не равны. Уже совсем скоро " +
            "королевство Белогорье стало стремительно проигрывать эту безнадежную войну. Все больше и больше территорий становилось черными пятнами. " +
            "Черные короли при наступлении Орды сеяли на белой земле Скверну. Тем самым они значительно ускоряли захват Белогорья, подавляя остатки " +
            "белого воинства и ломая их способность к решительному сопротивлению.\n\n" +
            "\tИ в тот день, когда черный покров накрыл почти всю территорию Белогорья в Цитадель пришел причудливо одетый и доселе никому не " +
            "известный старец. Он назвал себя Белым Гроссмейстером.\n\n" +
            "\tПодождав не много пока всем удалось его хорошо рассмотреть, Белый  Гроссмейстер сказал то, что все уже и так давно поняли:\n" +
            "\t\"Вам не победить таким способом. На каждых 10 ваших бойцов враги поставят 200 своих. Вашей храбрости не достаточно. Ваша погибель близка\".",
          "\tСразу же недовольный ропот поднялся кругом. А Гроссмейстер невозмутимо продолжил:\n" +
            "\t\"Но надежда для вас еще есть. Я возведу \"Храм Гроссмейстера\", который призовет Белого героя на защиту Белогорья. Белый герой " +
            "будет обладать стойкостью десятков вражеских бойцов. Он будет восстанавливать свою жизненную силу при уничтожении врагов. Он будет " +
            "использовать в борьбе не только боевые приемы храбрецов прошлого, но и различные особые способности дары самой земли Белогорья. " +
            "Забирая себе силу поверженных врагов он будет брать на себя их личину и продолжать бой в новой форме.\n" +
            "\tНо берегитесь! Если герой погибнет в бою расплата будет велика. Призвать нового Героя будет возможно только в обмен на утрату " +
            "одной провинции Белогорья.\"\n\n" +
            "\tДелать было нечего война и так почти проиграна и белых люд посовещавшись решил принять помощь таинственного Гроссмейстера. " +
            "Уже через несколько дней в Цитадели возник \"Храм Гроссмейстера\" и был призван первый Белый герой.\n\n" +
            "\tТак и началась кампания за освобождение Белогорья..." } };

    /// <summary>
    /// Fetched in DelayedStart and used only by DelayedDysplay; it stays null until DelayedStart
    /// has run.
    /// </summary>
    private AnimatedTextSimple animatedTextSimple;

    /// <summary>
    /// Holds 0 for English or 1 for Russian after DelayedStart. Before that it keeps its default of
    /// 0, so any method called earlier uses English text and font 0.
    /// </summary>
    int languageNumber;

    /// <summary>
    /// The caller passes in the revelation count, while the postulate count and player name come
    /// from Store. Running it again reapplies the language, fonts and labels and schedules another
    /// title animation.
    /// </summary>
    public void DelayedStart(int revilations)
    {
        // An AnimatedTextSimple must sit on the same GameObject; without one this field stays null
        // when DelayedDysplay runs a second later.
        animatedTextSimple = GetComponent<AnimatedTextSimple>();
        // Folds Store.LANGUAGE into a row index: even values give 0 and odd values give 1, so for
        // example 3 becomes 1 and selects the Russian row.
        languageNumber = Store.LANGUAGE % 2;
        // This runs after languageNumber is set so the fonts match the chosen language; calling it
        // before that line would apply the font for whatever value languageNumber held, which is 0
        // on the first call.
        ChangeFont();
        closeFreskaText.text = constantText[languageNumber, 2];
        backToCitadelText.text = constantText[languageNumber, 1];
        prologueText.text = constantText[languageNumber, 0];
        // Concatenating with an empty string turns the int into its decimal text, so for example 7
        // becomes "7".
        revilationsValueText.text = revilations + "";
        postulateValueText.text = Store.POSTULATES + "";
        playerNameText.text = Store.PLAYER_NAME;
        // Invoke finds DelayedDysplay by its name after one second, so renaming that method breaks
        // the call without a compile error.
        Invoke("DelayedDysplay", 1f);
    }
    /// <summary>
    /// This method can also be called on its own, and then it uses whatever languageNumber
    /// currently holds, which is 0 before DelayedStart.
    /// </summary>
    public void ChangeFont()
    {
        // выбрать свой шрифт
        // проверка на значение языка

        foreach (Text txt in allTextOnCanvas)
        {
            // languageNumber is already 0 or 1 here, so this % 2 changes nothing; with row 1,
            // every listed Text gets possibleFonts[1].
            txt.font = possibleFonts[(languageNumber) % 2];
        }
    }

    /// <summary>
    /// Refreshes only the revelation counter, leaving the language, fonts and other labels as they
    /// are.
    /// </summary>
    public void UpdateRevilations(int revs)
    {
        revilationsValueText.text = revs + "";
    }

    /// <summary>
    /// Reached through the Invoke in DelayedStart. It shows the temple title, constantText column
    /// 3, for the current language through AnimatedTextSimple, passing 1f and AnStatus.inPoint.
    /// </summary>
    protected void DelayedDysplay()
    {
        animatedTextSimple.DysplayPhrase(constantText[languageNumber, 3], 1f, AnStatus.inPoint);
    }

    /// <summary>
    /// n picks the chapter for both the title and the description, and it must be 0 to 4, since any
    /// other value makes the array access throw IndexOutOfRangeException. For example, with
    /// languageNumber 1 and n 0 the title becomes Глава I.
    /// </summary>
    public void ChangeStoryText(int n)
    {
        // смена надписей - номер главы и текст - описание
        chapterNameText.text = chapterNames[languageNumber, n];
        // The whole description is replaced rather than appended to, so switching chapters never
        // mixes two texts.
        descriptionText.text = chaptersDescriptions[languageNumber, n];
    }
}
