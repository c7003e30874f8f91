/*
 * Checks the mission intro with a local builder that ends the previous run and rebuilds scene 3.
 * The builder puts the level and the win count into Store before the canvas wakes, so one test can
 * build the intro twice. The first pass, at level 2 with six wins, checks the level's text and
 * picture and the unlocked Normal button. It then takes the easy start to scene 1, which counts a
 * played mode. The second pass, at level 0 with five wins, keeps Normal locked, shows a clan
 * picture and goes back to scene 5 without counting.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The mission intro (scene 3): the level's text and picture, the difficulty and the way back.</summary>
public class IntroTests : EngineTest
{
    /// <summary>Scene 3 as its file builds it: intro texts per language and level, curtains, buttons and the advisor.</summary>
    static Intro Scene(int level, int wins)
    {
        // Asserting before EndRun makes errors left by an earlier build in the same test fail
        // here.
        Assert.Empty(Host.Errors);
        Host.EndRun();
        KeptObjects.Build();
        Host.StartScene(3);
        Store.CURRENT_LEVEL = level;
        Store.CAMPAIGN_WINS = wins;
        // Every component is set and filled under the inactive canvas; activating it at the end
        // starts the scene with all its fields present.
        GameObject canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        GameObject[] Texts(string language)
        {
            // Four hidden texts per language. The intro is expected to show only the one at the
            // current level's index, for example the third for level 2.
            GameObject[] texts = new GameObject[4];
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i] = new GameObject(language + i);
                texts[i].transform.SetParent(canvas.transform);
                texts[i].SetActive(false);
            }
            return texts;
        }
        Intro intro = SceneKit.Make<Intro>("Intro", canvas.transform)
            .Set("curtains", SceneKit.Make<Animator>("Curtains", canvas.transform).gameObject)
            .Set("englisIntroText", Texts("English")).Set("russianIntroText", Texts("Russian")).Fill();
        // Normal starts locked so the test can see the intro unlock it with more than five wins,
        // or leave it locked with five.
        intro.Get<Button>("normalButton").interactable = false;
        SceneKit.Make<RectTransform>("Advisor", canvas.transform).gameObject.AddComponent<AdvisorIntro>()
            .Set("advisorIndex", 2).Set("numberOfStartTips", 1).Fill();
        canvas.SetActive(true);
        return intro;
    }

    static string Label(Intro intro, string field) => intro.Get<Text>(field).text;

    [Fact]
    public void J14_Intro()
    {
        Intro intro = Scene(2, 6);
        Host.Frame();
        GameObject[] english = intro.Get<GameObject[]>("englisIntroText");
        // At level 2 only index 2 of the English texts is active, and the chapter image is
        // levelStartImages[2].
        Assert.Equal(new[] { false, false, true, false }, Array.ConvertAll(english, t => t.activeSelf));
        Assert.Same(intro.Get<Sprite[]>("levelStartImages")[2], intro.Get<Image>("chapterImage").sprite);
        Assert.Equal(("Easy", "Normal", "Citadel"), (Label(intro, "easyButText"), Label(intro, "normalButText"), Label(intro, "citadelButText")));
        Assert.True(intro.Get<Button>("normalButton").interactable);
        Animator curtains = intro.Get<GameObject>("curtains").GetComponent<Animator>();
        Assert.Equal(true, curtains.GetParameter("open"));
        Host.Run(2);
        AdvisorIntro advisor = intro.transform.parent.GetComponentInChildren<AdvisorIntro>();
        Assert.StartsWith("Here are the innovations of the current level", advisor.Get<Text>("tipText").text);

        // Choosing easy sets EASE_GAME and closes the curtains at once. The load of scene 1 falls
        // between 0.9 and 1.1 seconds, and it adds one to MODES_PLAYED[0].
        intro.DelayedLoad(true);
        Assert.True(Store.EASE_GAME);
        Assert.Equal(true, curtains.GetParameter("close"));
        Host.Run(0.9f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Host.Run(0.2f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Observer.MODES_PLAYED[0]);

        // Level 0 (the assault) shows a random clan picture; Normal stays locked until more than 5 wins.
        intro = Scene(0, 5);
        Host.Frame();
        Assert.False(intro.Get<Button>("normalButton").interactable);
        Assert.Contains(intro.Get<Image>("chapterImage").sprite, ChessClansKeeper.instanse.Get<Sprite[]>("possibleClanIllustrations"));
        // Going back loads scene 5 after the same delay and leaves MODES_PLAYED[0] at 0.
        intro.DelayedBackToCitadel();
        Host.Run(1.1f);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, Observer.MODES_PLAYED[0]);
    }
}
