/*
 * Drives the citadel made by CitadelScene.Build through five scenarios: building and upgrading
 * temples, the sabotage alert, the advisor's audiences after each battle outcome, the blessing
 * tower, and the glory panel with the daylight. Each test sets Store values after Build and before
 * the first Host.Frame, so the scripts read them at Start. Later steps call the controllers'
 * public methods or send engine messages with Host.Send, then check labels, active flags and Store
 * values.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The citadel (scene 5): buildings, sabotage alert, advisor audience, blessing tower, glory panel.</summary>
public class CitadelTests : EngineTest
{
    /// <summary>
    /// Shorthand for the text of a Text field named on any component.
    /// </summary>
    static string Label(Component owner, string field) => owner.Get<Text>(field).text;

    [Fact]
    public void J41_Buildings()
    {
        CitadelScene s = CitadelScene.Build();
        // With 100 postulates the first upgrade of temple 4 costs 60 and leaves 40; the next costs
        // 96, so the second UpgradeTemple changes nothing.
        Store.POSTULATES = 100;
        Host.Frame();
        Temple ruin = s.temples[4];
        // Only temple 4 shows the exclamation sign; temple 5 is the contrast.
        Assert.True(ruin.Get<GameObject>("excalamtionSign").activeSelf);
        Assert.False(s.temples[5].Get<GameObject>("excalamtionSign").activeSelf);

        // Hovering shows the name popup and swaps the default light for the first extra light.
        Host.Send(ruin.gameObject, "OnMouseEnter");
        Assert.Equal("Ruin", Label(s.templeName, "templeNameText"));
        Assert.True(s.templeName.Get<GameObject>("templeNameGo").activeSelf);
        Assert.True(ruin.Get<GameObject[]>("additionalLights")[0].activeSelf);
        Assert.False(ruin.Get<GameObject>("defaultLight").activeSelf);

        // After a click and leaving, the popup hides, but the light stays on while the panel shows
        // the ruin's description and price.
        Host.Send(ruin.gameObject, "OnMouseDown");
        Host.Send(ruin.gameObject, "OnMouseExit");
        Assert.False(s.templeName.Get<GameObject>("templeNameGo").activeSelf);
        Assert.True(ruin.Get<GameObject[]>("additionalLights")[0].activeSelf);
        Assert.Equal(ConstantRepository.GetRuinDescription(4), Label(s.citadel, "templeDescriptionText"));
        Assert.Equal(" for 60", Label(s.citadel, "upgradeButtonText"));
        GameObject infoPanel = s.cameraMover.Get<GameObject>("infoPanel");
        // After 1.6 s the camera has reached temple 4's view, the info panel and decor carrier 4
        // are on, and the mover object has switched itself off.
        Host.Run(1.6f);
        Assert.Equal(new Vector3(7.65f, 2.6f, -6f), Camera.main.transform.position);
        Assert.True(infoPanel.activeSelf);
        Assert.True(s.cameraMover.Get<GameObject[]>("auxilaryDecorCarriers")[4].activeSelf);
        Assert.False(s.cameraMover.gameObject.activeSelf);

        // The upgrade turns TEMPLES[4] into 0, swaps the ruin for the built temple, renames it and
        // marks only the first square upgraded.
        s.citadel.UpgradeTemple();
        Assert.Equal((0, 40), (Store.TEMPLES[4], Store.POSTULATES));
        Assert.Equal("40", Label(s.glory, "postulateValueText"));
        Assert.Equal("Patronage Magnifier", Label(s.citadel, "templeNameText"));
        Assert.Equal(" for 96", Label(s.citadel, "upgradeButtonText"));
        RuinsController ruins = s.citadel.GetComponent<RuinsController>();
        Assert.False(ruins.Get<GameObject[]>("ruins")[4].activeSelf);
        Assert.True(ruins.Get<GameObject[]>("builtTemples")[4].activeSelf);
        Image[] squares = s.citadel.Get<Image[]>("squareImages");
        Assert.Same(s.citadel.Get<Sprite>("spriteUpgraded"), squares[0].sprite);
        Assert.Same(s.citadel.Get<Sprite>("spriteNotUpgraded"), squares[1].sprite);
        s.citadel.UpgradeTemple();
        // 40 postulates do not cover the price of 96, so level and postulates stay as they were.
        Assert.Equal((0, 40), (Store.TEMPLES[4], Store.POSTULATES));
        Host.Run(1.6f);

        // Hovering square 1 shows the description of level 1 of temple 4; leaving hides the hint.
        Host.Send(s.levelImages[1].gameObject, "OnPointerEnter");
        GameObject hint = s.citadel.Get<GameObject>("templeHint");
        Assert.True(hint.activeSelf);
        Assert.Equal(ConstantRepository.GetUpgradeDescription(4, 1), hint.GetComponentInChildren<Text>().text);
        Host.Send(s.levelImages[1].gameObject, "OnPointerExit");
        Assert.False(hint.activeSelf);

        // Closing resets the light, the button and the info panel at once; the camera is back at
        // (17.9, 3.8, 4.5) 1.6 s later.
        s.citadel.CloseTemplePanel();
        Assert.False(s.citadel.PANEL_OPENED);
        Assert.False(ruin.Get<GameObject[]>("additionalLights")[0].activeSelf);
        Assert.False(s.citadel.Get<GameObject>("upgradeButton").activeSelf);
        Assert.False(infoPanel.activeSelf);
        Host.Run(1.6f);
        Assert.Equal(new Vector3(17.9f, 3.8f, 4.5f), Camera.main.transform.position);
        Assert.False(s.cameraMover.Get<GameObject[]>("auxilaryDecorCarriers")[4].activeSelf);

        // Opening temple 10 directly shows no upgrade button, and its sixth square is already
        // upgraded.
        s.citadel.OpenTemplePanel(10);
        Assert.False(s.citadel.Get<GameObject>("upgradeButton").activeSelf);
        Assert.Same(s.citadel.Get<Sprite>("spriteUpgraded"), squares[5].sprite);
    }

    [Fact]
    public void J42_SabotageAlert()
    {
        CitadelScene s = CitadelScene.Build();
        // Set before the first frame, so the alert is up at Start, every scene button is disabled
        // and clicking a temple opens no panel.
        Store.SABOTAGE = true;
        Store.POSTULATES = 3;
        Store.AVAILABLE_GP = 1000;
        Host.Frame();
        GameObject invite = s.citadel.Get<GameObject>("sabotageInvite");
        Button[] sceneButtons = s.citadel.Get<Button[]>("startAnotherSceneBattons");
        GameObject[] answers = s.citadel.Get<GameObject[]>("sabotageButtons");
        Assert.True(invite.activeSelf);
        Assert.StartsWith("Alert!", Label(s.citadel, "inviteSabotageText"));
        Assert.All(sceneButtons, b => Assert.False(b.interactable));
        Host.Send(s.temples[5].gameObject, "OnMouseDown");
        Assert.False(s.citadel.PANEL_OPENED);

        // All 3 postulates and 250 of the 1000 glory points are taken, leaving 750; the message
        // quotes both numbers and the answers swap.
        s.citadel.CalculateLosses();
        Assert.Equal((0, 750), (Store.POSTULATES, Store.AVAILABLE_GP));
        Assert.Equal("Because of your indifference\nSaboteurs stole 3 Postulates and 250 Glory points", Label(s.citadel, "inviteSabotageText"));
        Assert.Equal("750", Label(s.glory, "unusedGloryValueText"));
        Assert.Equal((false, true), (answers[0].activeSelf, answers[2].activeSelf));

        // UndestoodLosses clears the flag, hides the alert and enables the scene buttons again.
        s.citadel.UndestoodLosses();
        Assert.False(Store.SABOTAGE);
        Assert.False(invite.activeSelf);
        Assert.All(sceneButtons, b => Assert.True(b.interactable));
    }

    [Fact]
    public void J43_AdvisorAudience()
    {
        // Audience checks that the last run logged no errors, ends it, builds a new scene, sets
        // the battle outcome, wins and meeting flags, and runs one frame so the talk starts. Every
        // FIRST_MEETING entry is true except entry 0, which is architectMet; maxedTemple, when
        // given, puts that temple at level 5.
        CitadelScene Audience(Foundation outcome, bool architectMet, int wins = 0, int maxedTemple = -1)
        {
            Assert.Empty(Host.Errors);
            Host.EndRun();
            CitadelScene scene = CitadelScene.Build();
            Store.CURRENT_FOUNDATION = outcome;
            if (maxedTemple >= 0) Store.TEMPLES[maxedTemple] = 5;
            Array.Fill(Store.FIRST_MEETING, true);
            Store.FIRST_MEETING[0] = architectMet;
            Store.CAMPAIGN_WINS = wins;
            Host.Frame();
            return scene;
        }
        string Advisor(CitadelScene scene) => Label(scene.story, "assistantSpeech");

        // First meeting: the architect is met before any plot talk and pays 200 postulates.
        CitadelScene s = Audience(Foundation.foundSturmDefeat, false);
        string[,] talks = ConstantRepository.AllConverations();
        Assert.Equal(ConstantRepository.GetAssistantName(0), Label(s.story, "assistantNameText"));
        Assert.Equal(talks[0, 0], Advisor(s));
        Assert.Equal("...", Label(s.story, "rullerSpeechText"));
        // Meeting the architect sets FIRST_MEETING[0] and pays 200 postulates, already shown in
        // the glory panel.
        Assert.Equal((true, 200, "200"), (Store.FIRST_MEETING[0], Store.POSTULATES, Label(s.glory, "postulateValueText")));
        GameObject next = s.story.Get<GameObject>("nextButtonGo"), resume = s.story.Get<GameObject>("resumeButtonGo");
        int phrase = 0;
        // Each CharacterSpeaks shows the next phrase of row 0: even ones in the advisor's speech,
        // odd ones in the ruler's, so phrase 1 is the ruler's and phrase 2 the advisor's.
        while (next.activeSelf)
        {
            s.story.CharacterSpeaks();
            phrase++;
            Assert.Equal(talks[0, phrase], phrase % 2 == 0 ? Advisor(s) : Label(s.story, "rullerSpeechText"));
        }
        // Next hides after 14 steps; entry 15 of the row is empty, Resume shows and the foundation
        // becomes foundResting.
        Assert.Equal((14, ""), (phrase, talks[0, phrase + 1]));
        Assert.True(resume.activeSelf);
        Assert.Equal(Foundation.foundResting, Store.CURRENT_FOUNDATION);
        s.citadel.EndConversationAndMaybeSummonHero();
        Assert.False(s.storyPanel.activeSelf);
        Host.Run(1);
        // After this first audience nothing is summoned: the particles are still off a second
        // later.
        Assert.False(s.summonParticles.activeSelf);

        // A won assault on every third win reveals the first battle modifier.
        s = Audience(Foundation.foundSturmVictory, true, 3);
        Assert.True(Store.REVEALED_MODIFICATIONS[0]);
        Assert.Equal(talks[34, 0], Advisor(s));
        Assert.Equal("Entrapment", Label(s.story, "referenceNameText"));
        Assert.True(s.story.Get<GameObject>("refrenceBlockGo").activeSelf);

        // A lost retreat: the architect speaks of the Patronage ruin; the hero is summoned after the talk.
        s = Audience(Foundation.foundRetreatDefeat, true);
        // A lost retreat plays row 6; after the talk the particles turn on within 0.6 s.
        Assert.Equal(talks[6, 0], Advisor(s));
        s.citadel.EndConversationAndMaybeSummonHero();
        Host.Run(0.6f);
        Assert.True(s.summonParticles.activeSelf);

        // With the Patronage at its top level there is nothing to talk of: the panel closes, and the hero is still summoned.
        s = Audience(Foundation.foundRetreatDefeat, true, maxedTemple: 4);
        Assert.False(s.storyPanel.activeSelf);
        Host.Run(0.6f);
        Assert.True(s.summonParticles.activeSelf);

        // The merchant's talk about a clan under the Horde shows that clan's banner (its key is not its banner slot).
        ClanDefinition Shown() => ChessClansKeeper.instanse.DIC_CLANS.Values.FirstOrDefault(c => Label(s.story, "referenceNameText") == "Clan " + c.clanName);
        // Reseeds Random and rebuilds for up to 100 seeds until a clan is shown whose
        // figureSetIndex differs from its bannerIndex, so the check below can tell which index
        // chose the banner.
        for (int seed = 0; seed < 100 && (Shown() is not ClanDefinition c || c.figureSetIndex == c.bannerIndex); seed++)
        {
            UnityEngine.Random.InitState(seed);
            s = Audience(Foundation.foundSturmVictory, true, 1);
        }
        ClanDefinition clan = Shown();
        Assert.NotNull(clan);
        Assert.NotEqual(clan.figureSetIndex, clan.bannerIndex);
        Assert.Same(ChessClansKeeper.GetClanBanner(clan.figureSetIndex), s.story.Get<Image>("basicImage").sprite);
    }

    [Fact]
    public void J44_BlessingTower()
    {
        CitadelScene s = CitadelScene.Build();
        // Temple 12 at -1 with 200 postulates: the click opens its panel and the upgrade opens the
        // blessing block.
        Store.TEMPLES[12] = -1;
        Store.POSTULATES = 200;
        Host.Frame();
        Host.Send(s.temples[12].gameObject, "OnMouseDown");
        s.citadel.UpgradeTemple();
        Assert.True(s.blessingBlock.activeSelf);
        Assert.Equal("You have received Blessings", Label(s.tower, "panelInfoText"));
        Assert.Equal("Accept", s.tower.Get<GameObject>("resumeButton").GetComponentInChildren<Text>().text);
        // The first tower grants 3 blessings and keeps 8 in reserve; each icon shows the name of
        // its available blessing.
        Assert.Equal((3, 8), (Store.CURRENTLY_AVAILABLE_BLESSINGS.Count, Store.RESERVED_BLESSINGS.Count));
        for (int i = 0; i < 3; i++)
            Assert.Equal(Store.instanse.DICT_DEFS[Store.CURRENTLY_AVAILABLE_BLESSINGS[i]].hisName, Label(s.blessingIcons[i], "blessingNameText"));
        Host.Send(s.blessingIcons[0].gameObject, "OnPointerClick");
        // In this Accept state a click on an icon moves nothing; only CloseBlessingBlock hides the
        // block.
        Assert.Equal(3, Store.CURRENTLY_AVAILABLE_BLESSINGS.Count);
        s.tower.CloseBlessingBlock();
        Assert.False(s.blessingBlock.activeSelf);

        // At level 1 the panel asks for a choice and hides Accept; clicking icon 1 moves its
        // blessing from reserve to available (3 to 4, 8 to 7) and closes the block.
        s.citadel.UpgradeTemple();
        Assert.Equal(1, Store.TEMPLES[12]);
        Assert.Equal("Choose Blessing", Label(s.tower, "panelInfoText"));
        Assert.False(s.tower.Get<GameObject>("resumeButton").activeSelf);
        WeaponType picked = s.blessingIcons[1].Get<WeaponType>("myBlessing");
        Assert.Contains(picked, Store.RESERVED_BLESSINGS);
        Host.Send(s.blessingIcons[1].gameObject, "OnPointerClick");
        Assert.Equal((4, 7), (Store.CURRENTLY_AVAILABLE_BLESSINGS.Count, Store.RESERVED_BLESSINGS.Count));
        Assert.Contains(picked, Store.CURRENTLY_AVAILABLE_BLESSINGS);
        Assert.DoesNotContain(picked, Store.RESERVED_BLESSINGS);
        Assert.False(s.blessingBlock.activeSelf);
    }

    [Fact]
    public void J45_GloryPanelAndDayNight()
    {
        CitadelScene s = CitadelScene.Build();
        // By the counts checked below, the call with 1 counts one assault and the two with 4 count
        // two retreats.
        Observer.FixStart(1);
        Observer.FixStart(4);
        Observer.FixStart(4);
        Store.SABOTAGE = true;
        Store.POSTULATES = 12;
        Host.Frame();
        Assert.Equal("Finsihed Sturms 1", s.glory.Get<TMP_Text>("finishedSturms").text);
        Assert.Equal("Finished Retreats 2", s.glory.Get<TMP_Text>("finishedRetreats").text);
        Assert.Equal("Finished Hunts 0", s.glory.Get<TMP_Text>("finishedHuts").text);
        Assert.Equal(("Close", "Menu", "12"), (Label(s.glory, "closeTemplePanelText"), Label(s.glory, "backToMenuText"), Label(s.glory, "postulateValueText")));
        Assert.Equal("Settings", Label(s.glory, "settingsMenuNameText"));
        Host.Run(1.6f);
        // 1.6 s in, the animated symbols under the canvas spell the scene name in order.
        Assert.Equal("Citadel", string.Concat(s.glory.transform.parent.GetComponentsInChildren<SymbolAnimated>().Select(t => t.GetComponent<TMP_Text>().text)));

        GameObject statistics = s.glory.Get<GameObject>("statisticsCarrier");
        // Each call flips the statistics carrier, from hidden to shown and back.
        s.glory.ChangeStatisticsStatus();
        Assert.True(statistics.activeSelf);
        s.glory.ChangeStatisticsStatus();
        Assert.False(statistics.activeSelf);

        Light sun = s.dayNight.Get<GameObject>("directionalLightGO").GetComponent<Light>();
        // After the first frame the sun has this color, full intensity and this rotation, and
        // every default light is black.
        Assert.Equal((new Color(0f, 0.6117f, 0.8509f), 1f), (sun.color, sun.intensity));
        Assert.Equal(Quaternion.Euler(new Vector3(30, 310, 0)), sun.transform.rotation);
        Assert.All(s.dayNight.Get<Light[]>("defaultLights"), l => Assert.Equal(Color.black, l.color));
    }
}
