/*
 * Checks the main menu against a MainMenuScene built anew for each test. Labels are read through
 * its glory component, and the tests drive the advisor, the name field, the avatar picker, the
 * language switch, the mode start and the exit. Most tests run one frame first so the menu's
 * startup has filled its texts. The effects are read mostly from Store, Observer and PlayerPrefs,
 * and from the build index of the active scene after a timed run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu (scene 0), built by the host as the game starts.</summary>
public class MainMenuTests : EngineTest
{
    /// <summary>
    /// xUnit creates a new class instance for every test, so each test builds and owns its own menu
    /// scene.
    /// </summary>
    readonly MainMenuScene scene;

    public MainMenuTests() => scene = MainMenuScene.Build();

    Text Label(string field) => scene.glory.Get<Text>(field);

    [Fact]
    public void J05_AdvisorTips()
    {
        Text tip = scene.advisor.Get<Text>("tipText");
        RectTransform panel = scene.advisor.GetComponent<RectTransform>();
        // The advisor panel is sampled twice: at 1.5 seconds it is still at x = 170, and by 3.7
        // seconds it has slid to x = -180 with the first tip shown.
        Host.Run(1.5f);
        Assert.Equal(new Vector2(170, -140), panel.anchoredPosition);
        Host.Run(2.2f);
        Assert.Equal(new Vector2(-180, -140), panel.anchoredPosition);
        Assert.StartsWith("Hello. My name is Agnotius", tip.text);

        // Four NextTip calls reach the fifth tip, and ADVISES[0] records 5. One more call plus 2
        // seconds sends the panel back to x = 170.
        for (int i = 1; i < 5; i++) scene.advisor.NextTip();
        Assert.StartsWith("If you are confident", tip.text);
        Assert.Equal(5, Store.ADVISES[0]);

        scene.advisor.NextTip();
        Host.Run(2.0f);
        Assert.Equal(new Vector2(170, -140), panel.anchoredPosition);
    }

    [Fact]
    public void J06_MenuOpens()
    {
        Host.Frame();
        Assert.Equal(true, scene.curtains.GetParameter("open"));
        Assert.Equal("Tutorial", Label("campaignButtonText").text);
        Assert.Equal("Campaign", Label("freeGameText").text);
        Assert.Equal("Save and Exit", Label("exitButtonText").text);
        // The language button names the other language and keeps that language's font, which is
        // why its font differs from the rest while English is active.
        Assert.Equal("Русский", Label("activeLanguageText").text);
    }

    [Fact]
    public void J07_EnterName()
    {
        Host.Frame();
        // onEndEdit is invoked directly; the name must reach both Store and the glory label.
        scene.nameField.onEndEdit.Invoke("Ann");
        Assert.Equal("Ann", Store.PLAYER_NAME);
        Assert.Equal("Ann", Label("playerNameText").text);
    }

    [Fact]
    public void J08_ChooseAvatar()
    {
        Host.Frame();
        // Clicking the player panel opens the avatar panel. After a frame, clicking icon 3 stores
        // index 3, sets the portrait from AVATAR_SPRITES[3] and closes the panel.
        Host.Send(scene.playerPanel.gameObject, "OnPointerClick");
        Assert.True(scene.avatarPanel.gameObject.activeSelf);
        Host.Frame();
        Host.Send(scene.avatarIcons[3].gameObject, "OnPointerClick");
        Assert.Equal(3, Store.AVATAR_INDEX);
        Assert.Same(Store.AVATAR_SPRITES[3], scene.portrait.sprite);
        Assert.False(scene.avatarPanel.gameObject.activeSelf);
    }

    [Fact]
    public void J09_SwitchLanguage()
    {
        Host.Frame();
        Font english = Label("freeGameText").font;
        Assert.NotSame(english, Label("activeLanguageText").font);
        // Each ChangeLanguage toggles LANGUAGE between 0 and 1, swapping the texts, the fonts and
        // the clan names in ChessClansKeeper. The language label takes the opposite font, so after
        // the switch it uses the English one.
        scene.menu.ChangeLanguage();
        Assert.Equal(1, Store.LANGUAGE);
        Assert.Equal("Кампания", Label("freeGameText").text);
        Assert.NotSame(english, Label("freeGameText").font);
        Assert.Same(english, Label("activeLanguageText").font);
        Assert.Equal("Охматдет", ChessClansKeeper.instanse.DIC_CLANS[0].clanName);

        scene.menu.ChangeLanguage();
        Assert.Equal(0, Store.LANGUAGE);
        Assert.Equal("Campaign", Label("freeGameText").text);
        Assert.Same(english, Label("freeGameText").font);
    }

    [Fact]
    public void J10_StartAMode()
    {
        Host.Frame();
        // With CAMPAIGN_LEVEL 0, the scene change lands between 0.9 and 1.1 seconds. It sets level
        // 0, enemy level 2, deadline 10000 and no retreat, and counts no mode yet.
        Store.CAMPAIGN_LEVEL = 0;
        scene.menu.DelayedStart();
        Assert.Equal(true, scene.curtains.GetParameter("close"));
        Host.Run(0.9f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Host.Run(0.2f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal((0, 2, 10000, false), (Store.CURRENT_LEVEL, Store.ENEMY_LEVEL, Store.DEADLINE, Store.RETREAT));
        Assert.Equal(new[] { 0, 0, 0, 0 }, Observer.MODES_PLAYED);

        // EndRun closes the first run so a second menu can be built. DelayedStart(4) goes to scene
        // 4 with level 1, deadline 150, retreat and ease, and counts mode 1.
        Host.EndRun();
        MainMenuScene.Build().menu.DelayedStart(4);
        Host.Run(1.1f);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal((1, 150, true, true), (Store.CURRENT_LEVEL, Store.DEADLINE, Store.RETREAT, Store.EASE_GAME));
        Assert.Equal(new[] { 0, 1, 0, 0 }, Observer.MODES_PLAYED);
    }

    [Fact]
    public void J11_SaveAndExit()
    {
        Host.Frame();
        Store.POSTULATES = 7;
        // The save is immediate, since POSTULATES reads 7 straight away, while the quit request
        // waits for the curtains: none at 0.9 seconds, at least one by 1.1.
        scene.menu.DelayedExit();
        Assert.Equal(7, PlayerPrefs.GetInt("POSTULATES"));
        Host.Run(0.9f);
        Assert.Equal(0, Host.QuitRequests);
        Host.Run(0.2f);
        Assert.True(Host.QuitRequests > 0);
    }
}
