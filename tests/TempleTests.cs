/*
 * Builds the temple screen by hand under an inactive canvas and wires each chapter and fresco to
 * the controller. It then activates the canvas, so the components start with their references
 * already in place. The single test spends Revelations breaking a fresco and reads the chapter
 * that opens. It also checks that a fresco cannot even crack once too few Revelations remain.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TempleTests : EngineTest
{
    /// <summary>
    /// The temple screen: TempleController with its reflector and title animation, the story
    /// panel (inactive), five fresco buttons over five chapter buttons.
    /// </summary>
    [Fact]
    public void J47_Temple()
    {
        KeptObjects.Build();
        Host.Frame();
        Store.ACCUMULATED_REVELATIONS = 4;
        GameObject canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        TempleReflector reflector = SceneKit.Make<TempleReflector>("TempleReflector", canvas.transform).Fill(2);
        ShopTests.Titles(reflector.gameObject, canvas.transform);
        TempleController temple = SceneKit.Make<TempleController>("TempleController", canvas.transform).Set("templeReflector", reflector);
        TempleFreskaButton[] freskas = new TempleFreskaButton[5];
        TempleChapterButton[] chapters = new TempleChapterButton[5];
        for (int i = 0; i < 5; i++)
        {
            // Chapter and fresco i share index i, so breaking fresco 0 is what lets chapter 0
            // open.
            chapters[i] = SceneKit.Make<TempleChapterButton>("Chapter" + i, canvas.transform).Set("shopButIndex", i).Set("templeController", temple).Fill();
            freskas[i] = SceneKit.Make<RectTransform>("Freska" + i, canvas.transform).gameObject.AddComponent<TempleFreskaButton>()
                .Set("shopButIndex", i).Set("templeController", temple).Fill();
        }
        temple.Set("freskas", System.Array.ConvertAll(freskas, f => f.gameObject)).Fill(3);
        GameObject story = temple.Get<GameObject>("storyPanel");
        // The story panel starts hidden, so opening a chapter can be seen through activeSelf.
        story.SetActive(false);
        canvas.SetActive(true);
        Host.Frame();
        // The reflector shows the 4 Revelations that were set before the canvas became active.
        Assert.Equal("4", reflector.Get<Text>("revilationsValueText").text);

        // A closed chapter can't be read; its fresco cracks twice and falls on the third blow.
        Host.Send(chapters[0].gameObject, "OnPointerClick");
        Assert.False(story.activeSelf);
        Sprite[] cracks = temple.Get<Sprite[]>("crackSprites");
        Image crack = freskas[0].Get<Image>("crackImage");
        Host.Send(freskas[0].gameObject, "OnPointerClick");
        Assert.Same(cracks[1], crack.sprite);
        Host.Send(freskas[0].gameObject, "OnPointerClick");
        Assert.Same(cracks[2], crack.sprite);
        Host.Send(freskas[0].gameObject, "OnPointerClick");
        Assert.False(freskas[0].gameObject.activeSelf);
        // The third blow marks chapter 0 opened in PlayerPrefs and costs three Revelations, from 4
        // down to 1. It also sets COPYCAT_EFFECTIVNESS[1] to 0.01.
        Assert.Equal(1, PlayerPrefs.GetInt("OPENED_CHAPTERS0"));
        Assert.Equal("1", reflector.Get<Text>("revilationsValueText").text);
        Assert.Equal(0.01f, Store.COPYCAT_EFFECTIVNESS[1]);

        Host.Send(chapters[0].gameObject, "OnPointerClick");
        Assert.True(story.activeSelf);
        Assert.Equal("Chapter I", reflector.Get<Text>("chapterNameText").text);

        // One Revelation left: the next fresco doesn't even crack.
        Host.Send(freskas[1].gameObject, "OnPointerClick");
        Host.Send(freskas[1].gameObject, "OnPointerClick");
        Host.Send(freskas[1].gameObject, "OnPointerClick");
        // All three blows leave this fresco standing, and its crack image keeps no sprite.
        Assert.True(freskas[1].gameObject.activeSelf);
        Assert.Null(freskas[1].Get<Image>("crackImage").sprite);

        // The title rises a second after the start.
        Host.Run(1.1f);
        Assert.Contains(canvas.GetComponentsInChildren<TMPro.TMP_Text>(), t => t.text == "T");
    }
}
