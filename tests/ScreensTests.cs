/*
 * These tests cover three menu screens: the bonusopedia, the credits and the end of the demo.
 * Screen sets the language preference, builds the kept objects and starts recording loaded scene
 * indices into loads, then hands back an inactive "Canvas". Each test adds components to that
 * canvas and sets their fields while it is inactive, then activates it and drives it through Host.
 * Leave must run after Screen and before loads is checked, because Screen subscribes loads.Add to
 * Host.sceneLoaded.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The screens reached by scene buttons: bonusopedia, credits, end of demo.</summary>
public class ScreensTests : EngineTest
{
    /// <summary>
    /// Holds the build index of each scene loaded after Screen subscribes: [0] once a screen
    /// returns to scene 0, and empty before that.
    /// </summary>
    readonly List<int> loads = new List<int>();

    /// <summary>
    /// Language 1 gives the Russian texts asserted in the bonusopedia and end-of-demo tests, and
    /// language 0 is used for the credits.
    /// </summary>
    GameObject Screen(int language)
    {
        PlayerPrefs.SetInt("LANGUAGE", language);
        KeptObjects.Build();
        Host.Frame();
        // The subscription comes after the frame that follows KeptObjects.Build, so any load
        // during that frame is not recorded.
        Host.sceneLoaded += loads.Add;
        GameObject canvas = new GameObject("Canvas");
        // The canvas stays inactive until the test has set the fields of its components, so their
        // start code sees them filled.
        canvas.SetActive(false);
        return canvas;
    }

    void Leave()
    {
        Host.sceneLoaded -= loads.Add;
    }

    [Fact]
    public void J48_Bonusopedia()
    {
        GameObject canvas = Screen(1);
        Animator curtains = SceneKit.Make<Animator>("Curtains", canvas.transform);
        BonusopediaMenu menu = canvas.AddComponent<BonusopediaMenu>().Set("curtains", curtains.gameObject);
        BonusopediaReflector window = SceneKit.Make<BonusopediaReflector>("Bonusopedia", canvas.transform).Fill(2);
        BonusopediaController pages = window.gameObject.AddComponent<BonusopediaController>().Fill();
        canvas.SetActive(true);
        Host.Frame();
        // Activating the menu opens the curtains within one frame.
        Assert.Equal(true, curtains.GetParameter("open"));

        Text name = window.Get<Text>("secondaryBonusNameText"), text = window.Get<Text>("bonusDescriptionText");
        HashSet<string> entries = new HashSet<string>();
        // On each of sixteen pages, the three texts must contain Cyrillic letters and the price
        // must not be empty. The name and description are collected, so the count of 16 proves
        // that every page differs.
        for (int i = 0; i < 16; i++)
        {
            Assert.All(new[] { name.text, window.Get<Text>("bonusNameText").text, text.text }, s => Assert.Matches("[а-я]", s));
            Assert.NotEqual("", window.Get<Text>("bonusPriceAplicationText").text);
            entries.Add(name.text + text.text);
            pages.PlayNextAnimation();
        }
        Assert.Equal(16, entries.Count);
        Assert.Equal("Подарок судьбы", name.text);
        // One step back shows purify: the animator Index is 15, and the price text equals that
        // weapon's applicationPrice from Store.
        pages.PlayPreviousAnimation();
        Assert.Equal("Очищение", name.text);
        Assert.Equal(15, pages.Get<Animator>("animator").GetParameter("Index"));
        Assert.Equal(Store.instanse.DICT_DEFS[WeaponType.purify].applicationPrice.ToString(), window.Get<Text>("bonusPriceAplicationText").text);

        // DelayedStart(0) followed by just over a second gives exactly one load, of scene 0.
        menu.DelayedStart(0);
        Host.Run(1.1f);
        Leave();
        Assert.Equal(new[] { 0 }, loads);
    }

    [Fact]
    public void J49_Credits()
    {
        GameObject canvas = Screen(0);
        GameObject line = Host.Asset("CreditLine", go =>
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<CreditsIndividual>().Set("text", go.AddComponent<TMP_Text>()).Fill();
        });
        Transform final = SceneKit.Make<RectTransform>("Final", canvas.transform).transform;
        CreditsManager credits = SceneKit.Make<CreditsManager>("Credits", canvas.transform)
            .Set("creditsIndividual", line).Set("canvasTransfrom", canvas.transform).Set("finalTransform", final);
        canvas.SetActive(true);
        string[] lines = credits.Get<string[]>("creditConstans");

        // At 5.1 s only the first line exists. After 1.5 s more, that line sits under final at
        // anchored (0, 250), and the second line has appeared.
        Host.Run(5.1f);
        Assert.Equal(new[] { lines[0] }, canvas.GetComponentsInChildren<TMP_Text>().Select(t => t.text));
        Host.Run(1.5f);
        TMP_Text first = Assert.Single(final.GetComponentsInChildren<TMP_Text>());
        Assert.Equal(new Vector2(0, 250), first.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(lines.Take(2), canvas.GetComponentsInChildren<TMP_Text>().Select(t => t.text));

        // This leaves time for every line: all of them end under final in their original order,
        // and no scene has loaded yet. The six further seconds bring the load of scene 0.
        Host.Run(1.5f * lines.Length + 5);
        Assert.Equal(lines, final.GetComponentsInChildren<TMP_Text>().Select(t => t.text));
        Assert.Empty(loads);
        Host.Run(6);
        Leave();
        Assert.Equal(new[] { 0 }, loads);
    }

    [Fact]
    public void J50_EndOfDemo()
    {
        GameObject canvas = Screen(1);
        EndDemoMenu menu = canvas.AddComponent<EndDemoMenu>().Set("curtains", SceneKit.Make<Animator>("Curtains", canvas.transform).gameObject).Fill(2);
        // The demo buttons of the menu, locked in the scene file.
        DemoButtonsActiivator demo = SceneKit.Make<DemoButtonsActiivator>("DemoButtons", canvas.transform).Fill(2);
        Button[] buttons = demo.Get<Button[]>("demoButtons");
        // The buttons start locked; with 5 campaign wins the menu leaves them that way.
        foreach (Button b in buttons) b.interactable = false;
        Store.CAMPAIGN_WINS = 5;
        canvas.SetActive(true);
        Host.Run(0.2f);
        // Language 1 gives the Russian summary and exit texts, and every text on the canvas takes
        // font 1 of possibleFonts.
        Assert.StartsWith("Благодарим", menu.Get<Text>("summuryText").text);
        Assert.Equal("Покинуть игру", menu.Get<Text>("exitButtonText").text);
        Assert.All(menu.Get<Text[]>("allTextOnCanvas"), t => Assert.Same(menu.Get<Font[]>("possibleFonts")[1], t.font));
        Assert.DoesNotContain(buttons, b => b.interactable);

        // A second activator made after the count reaches 6 and given the same buttons unlocks all
        // of them.
        Store.CAMPAIGN_WINS = 6;
        SceneKit.Make<DemoButtonsActiivator>("DemoButtons", canvas.transform).Set("demoButtons", buttons);
        Host.Run(0.2f);
        Assert.All(buttons, b => Assert.True(b.interactable));

        menu.DelayedExit();
        Host.Run(1.1f);
        Leave();
        // DelayedExit asks the host to quit after about a second instead of loading a scene.
        Assert.True(Host.QuitRequests > 0);
    }
}
