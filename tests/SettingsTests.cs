/*
 * These tests drive the citadel's settings and pause menu, then surrender from a level 0 battle.
 * Mixer reads an exposed parameter from the audio mixer behind one of the menu's groups. J12 seeds
 * Store before the first frame and then walks the menu: pause, sliders, resolution, full screen,
 * hint reset, progress wipe, close. J13 builds the battle twice through the local Battle function
 * and surrenders first from the pause menu, then from the goals. The same checks confirm each time
 * that the sector is lost and saved and that the citadel loads.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The settings and pause menu (tried in the citadel) and surrender from a level 0 battle.</summary>
public class SettingsTests : EngineTest
{
    /// <summary>
    /// This returns whatever value GetFloat writes into the out variable; the bool result of
    /// GetFloat is not checked.
    /// </summary>
    static float Mixer(SettingsMenuController menu, string group, string parameter)
    {
        menu.Get<AudioMixerGroup>(group).audioMixer.GetFloat(parameter, out float value);
        return value;
    }

    [Fact]
    public void J12_SettingsMenu()
    {
        CitadelScene s = CitadelScene.Build();
        SettingsMenuController menu = s.settings;
        GameObject panel = menu.Get<GameObject>("settingsMenu");
        Text resolution = menu.Get<Text>("resolutionNameText");
        // These values are set before the first frame so the menu's start reads them. Master -7
        // reaches the mixer, and music -10 reaches its slider within half a second.
        Store.AUDIO_VOLUMES[0] = -7;
        Store.AUDIO_VOLUMES[1] = -10;
        Store.POSTULATES = 50;
        Store.ADVISES[1] = 3;
        Host.Frame();
        // The separator in the resolution strings is the Cyrillic letter х, not the Latin x.
        Assert.Equal("1920х1080", resolution.text);
        Assert.True(menu.Get<Toggle>("fullScreenToggle").isOn);
        Host.Run(0.5f);
        Assert.Equal(-10, menu.Get<Slider>("musicSlider").value);
        Assert.Equal(-7, Mixer(menu, "audioMixerGroupMaster", "MasterVolume"));

        // Escape opens the panel and sets the time scale to 0.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(panel.activeSelf);
        Assert.Equal(0, Time.timeScale);

        // Each slider writes its own mixer parameter and its own slot of Store.AUDIO_VOLUMES:
        // master 0, music 1, sound 2.
        menu.Get<Slider>("masterSlider").value = -20;
        menu.Get<Slider>("musicSlider").value = -30;
        menu.Get<Slider>("soundSlider").value = -5;
        Assert.Equal((-20f, -30f, -5f), (Mixer(menu, "audioMixerGroupMaster", "MasterVolume"),
            Mixer(menu, "audioMixerGroupMusic", "MusicVolume"), Mixer(menu, "audioMixerGroupSounds", "SoundVolume")));
        Assert.Equal(new[] { -20f, -30f, -5f }, Store.AUDIO_VOLUMES);

        // Each call moves one step through the resolution list, so from 1920х1080 the first call
        // gives 2560х1440 and the second gives 1280х720. Screen and label follow each time.
        menu.ChangeResolution();
        Assert.Equal(("2560х1440", 2560), (resolution.text, Screen.width));
        menu.ChangeResolution();
        Assert.Equal(("1280х720", 720), (resolution.text, Screen.height));
        menu.SetFullScreen(false);
        Assert.False(Screen.fullScreen || Store.FULL_SCREEN);

        // The hint reset zeroes advise 1 and puts the advisor back at tip 0.
        menu.ActivateHintAgain();
        Assert.Equal(0, Store.ADVISES[1]);
        Assert.Equal(0, s.advisor.Get<int>("currentTipNumber"));

        // The postulates are wiped in Store, in PlayerPrefs and on the glory panel, but the saved
        // master volume is still -20.
        menu.RemoveAllProgress();
        Assert.Equal((0, 0, "0"), (Store.POSTULATES, PlayerPrefs.GetInt("POSTULATES"), s.glory.Get<Text>("postulateValueText").text));
        Assert.Equal(-20, PlayerPrefs.GetFloat("AUDIO_VOLUMES0"));

        // Closing the panel puts the time scale back to 1.
        menu.ActivateSettingsWithSound(false);
        Assert.False(panel.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J13_Surrender()
    {
        // Sector (10, 4) is saved at character 10*20+4 = 204 of the OWNER string.
        Vector2Int sector = new Vector2Int(10, 4);
        // Each battle first checks that the previous part logged no errors. It then ends the run,
        // rebuilds the kept objects, starts scene 1 at level 0 with the sector added, and returns
        // an inactive root.
        GameObject Battle()
        {
            Assert.Empty(Host.Errors);
            Host.EndRun();
            KeptObjects.Build();
            Host.StartScene(1);
            Store.CURRENT_LEVEL = 0;
            Store.instanse.AddOneSector(sector);
            Observer.QweenDown(2);
            GameObject root = new GameObject("Battle");
            root.SetActive(false);
            return root;
        }
        void SectorLostAndSaved()
        {
            // Surrender gives the sector to owner 1, writes '1' into the saved OWNER string and
            // records a retreat defeat.
            Assert.Equal(1, Store.instanse.owner[sector.x, sector.y]);
            Assert.Equal('1', PlayerPrefs.GetString("OWNER")[sector.x * 20 + sector.y]);
            Assert.Equal(Foundation.foundRetreatDefeat, Store.CURRENT_FOUNDATION);
        }
        void CitadelAfterOneSecond()
        {
            // The citadel, scene 5, loads between 0.9 s and 1.1 s after the surrender.
            Host.Run(0.9f);
            Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
            Host.Run(0.2f);
            Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        }

        // The pause menu's button.
        GameObject root = Battle();
        Animator curtains = SceneKit.Make<Animator>("Curtains", root.transform);
        SettingsMenuSturm menu = SceneKit.Make<SettingsMenuSturm>("SettingsMenu", root.transform).Set("animCurtains", curtains).Fill();
        root.SetActive(true);
        Host.Frame();
        // The time scale is set to 0 beforehand so the test can show that Surrender puts it back
        // to 1.
        Time.timeScale = 0;
        menu.Surrender();
        SectorLostAndSaved();
        Assert.Equal((1f, true), (Time.timeScale, curtains.GetParameter("close")));
        CitadelAfterOneSecond();

        // The goals' surrender, through the menu on the camera.
        root = Battle();
        Camera camera = Camera.main;
        // The camera is deactivated while MainMenu is added and given its curtains, so the
        // component starts with the field set.
        camera.gameObject.SetActive(false);
        curtains = SceneKit.Make<Animator>("Curtains", root.transform);
        camera.gameObject.AddComponent<MainMenu>().Set("curtains", curtains.gameObject);
        camera.gameObject.SetActive(true);
        TargetsController targets = SceneKit.Make<TargetsController>("Targets", root.transform);
        root.SetActive(true);
        Host.Frame();
        targets.Surrender();
        SectorLostAndSaved();
        // Surrendering through the goals also resets the revelations to 0.
        Assert.Equal(0, Observer.CURRENT_REVILATIONS);
        CitadelAfterOneSecond();
    }
}
