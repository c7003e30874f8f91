using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Blessings and pillars on level 0 of the battle (scene 1).</summary>
public class BlessingTests : EngineTest
{
    static BlessingIcon Offer(BattleScene s, WeaponType blessing) =>
        s.blessingMenu.GetComponentsInChildren<BlessingIcon>().Single(i => i.Get<WeaponType>("myBlessing") == blessing);

    [Fact]
    public void J28_BlessingsAndPillars()
    {
        KeptObjects.Build();
        Store.TEMPLES[12] = 0;
        WeaponType[] available = { WeaponType.blessBloodGoblet, WeaponType.blessAngel, WeaponType.blessSusanin, WeaponType.blessCrownWeakness };
        Store.CURRENTLY_AVAILABLE_BLESSINGS.AddRange(available);
        Random.InitState(528);
        BattleScene s = BattleScene.Start(level: 0, enemyLevel: 2, ease: true);
        s.Play(0.1f);
        s.player.FIGURE = Figure.Rook;
        s.Play(4.8f);
        Assert.False(s.blessingMenu.activeSelf);
        // Five seconds in the battle stops and three of the available blessings are offered.
        s.Play(0.2f);
        Assert.True(s.blessingMenu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        WeaponType[] offered = s.blessingMenu.GetComponentsInChildren<BlessingIcon>().Select(i => i.Get<WeaponType>("myBlessing")).ToArray();
        Assert.Equal(3, offered.Distinct().Count());
        Assert.Subset(available.ToHashSet(), offered.ToHashSet());
        BlessingIcon goblet = Offer(s, WeaponType.blessBloodGoblet);
        Assert.Equal(Store.instanse.DICT_DEFS[WeaponType.blessBloodGoblet].hisName, goblet.Get<Text>("blessingNameText").text);
        s.settings.ActivateSetingsMenu(true);
        Assert.False(s.settingsMenu.activeSelf);

        // The pick closes the menu and shows the blessing: Blood Goblet gives 1 Vitality every fifth line.
        Host.Send(goblet.gameObject, "OnPointerClick");
        Assert.False(s.blessingMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);
        BlessingInterface current = s.blessing.Get<BlessingInterface>("currentBlessingIndicator");
        Assert.True(current.gameObject.activeSelf);
        Assert.Same(Store.instanse.IconSprites[Store.instanse.DICT_DEFS[WeaponType.blessBloodGoblet].spriteIndex], current.Get<Image>("currentBlessingImage").sprite);
        for (int i = 0; i < 5; i++) Observer.OnTraversedLine();
        Assert.Equal(80 + 1, s.hunter.ENERGY);
        // Hovering the blessing's icon shows its hint after a second.
        Host.Send(current.gameObject, "OnPointerEnter");
        s.Play(1.1f);
        Assert.True(s.weaponHint.Get<GameObject>("floatingBonus").activeSelf);
        Host.Send(current.gameObject, "OnPointerExit");
        Assert.False(s.weaponHint.Get<GameObject>("floatingBonus").activeSelf);

        // A sanctuary beside the hero's landing opens the choice again; the new blessing replaces the old.
        BlessingAura sanctuary = s.Pillar(1, 1, PillarType.Sanctuary);
        s.HopBeside(1, sanctuary);
        Assert.True(s.blessingMenu.activeSelf);
        Host.Send(Offer(s, WeaponType.blessAngel).gameObject, "OnPointerClick");
        Assert.True(s.manager.SECOND_CHANCE);
        for (int i = 0; i < 5; i++) Observer.OnTraversedLine();
        Assert.Equal(80 + 1, s.hunter.ENERGY);
        s.Play(1f);

        // A healer pillar gives 30 Vitality for 30 Corruption; leaving the sanctuary puts it to sleep.
        BlessingAura healer = s.Pillar(3, 1, PillarType.Healer);
        Host.Send(s.hero, "OnTriggerExit", sanctuary.gameObject);
        s.HopBeside(2, healer);
        Assert.Equal("trigger", sanctuary.Get<Animator>("animator").GetParameter("Sleep"));
        Assert.Equal(80 + 1 + 30, s.hunter.ENERGY);
        s.Play(1.5f);
        Assert.Equal("30%", s.filth.Get<Text>("filthPercentText").text);
    }
}
