using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Pickups in the battle (scene 1): bonuses, postulates and the caches' ghosts, keys and chests.</summary>
public class PickupTests : EngineTest
{
    /// <summary>Lets the caches' assistant lay pickups, as it does beside new rows, until one of the kind lies on the deck.</summary>
    static T Lay<T>(BattleScene s) where T : PowerUp
    {
        SpawnerAssistantSecret caches = (SpawnerAssistantSecret)s.spawnerAssistants[2];
        for (int i = 0; i < 100; i++)
        {
            T found = s.deck.GetComponentsInChildren<T>().FirstOrDefault(p => p.GetType() == typeof(T));
            if (found != null) return found;
            caches.SpawnBonus(0, 12);
        }
        throw new Xunit.Sdk.XunitException("no " + typeof(T).Name);
    }

    /// <summary>A bonus of the type on a cell, as the spawner's assistants lay one.</summary>
    static PowerUp Bonus(BattleScene s, int x, int z, WeaponType type)
    {
        GameObject go = Object.Instantiate(s.bonusPrefab, new Vector3(-3f + x * 1.1f, 2f, z * 1.1f), Quaternion.identity);
        go.GetComponent<PowerUp>().SetType(Store.instanse.DICT_DEFS[type]);
        go.transform.SetParent(s.deck.transform);
        s.spawner.AddBonusOrTrap(go);
        return go.GetComponent<PowerUp>();
    }

    [Fact]
    public void J24_Pickups()
    {
        KeptObjects.Build();
        SturmModificator.CACHES = true;
        BattleScene s = SpellTests.Start();
        s.Begin(Figure.Knight);
        Absorber absorber = s.absorber;
        Transform hero = s.hero.transform;
        Bandolier tome = s.bandolier;
        TargetsController targets = s.targets;

        // A bonus goes into the Tome's first free slot; the cube rides over the hero and shrinks away.
        PowerUp bonus = Bonus(s, 3, 4, WeaponType.lava);
        absorber.AbsorbPowerUp(bonus.gameObject, hero);
        Assert.Equal(WeaponType.lava, tome[0]);
        Assert.Same(hero, bonus.transform.parent);
        Assert.Equal(new Vector3(0, 2, 0), bonus.transform.localPosition);
        s.Play(0.7f);
        Assert.True(bonus == null);
        // Purify charges the wall, the gift of fate heals at once: neither takes a slot.
        absorber.AbsorbPowerUp(Bonus(s, 3, 4, WeaponType.purify).gameObject, hero);
        Assert.True(tome.PURIFY_READY);
        int vitality = s.hunter.ENERGY;
        absorber.AbsorbPowerUp(Bonus(s, 3, 4, WeaponType.giftOfFate).gameObject, hero);
        Assert.Equal(vitality + 5, s.hunter.ENERGY);
        Assert.Equal(WeaponType.none, tome[1]);
        // A postulate counts one.
        GameObject postulate = Object.Instantiate(s.postulatePrefab, new Vector3(0.3f, 2f, 4.4f), Quaternion.identity);
        s.spawner.AddBonusOrTrap(postulate);
        absorber.AbsorbPostulate(postulate, hero);
        Assert.Equal(1, targets.POSTULATES);
        s.Play(0.8f);
        Assert.True(postulate == null);

        // The caches: a key, then the chest it opens pays by the key's kind.
        SpawnerAssistantSecret caches = (SpawnerAssistantSecret)s.spawnerAssistants[2];
        absorber.AbsorbPowerUp(Lay<PowerUpKey>(s).gameObject, hero);
        Assert.True(caches.PLAYER_HAVE_KEY);
        int postulates = targets.POSTULATES, glory = targets.GLORY_POINTS;
        absorber.AbsorbPowerUp(Lay<PowerUpChest>(s).gameObject, hero);
        Assert.False(caches.PLAYER_HAVE_KEY);
        s.Play(1.6f);
        int[] paid = { tome[1] != WeaponType.none ? 1 : 0, targets.POSTULATES - postulates == 3 ? 1 : 0, targets.GLORY_POINTS - glory == 100 ? 1 : 0 };
        Assert.Equal(1, paid[caches.KEY_INDEX]);
        Assert.Equal(1, paid.Sum());

        // A ghost pays its award to a hero of its shape and takes 2 postulates from another.
        for (int match = 1; match >= 0; match--)
        {
            PowerUpGhostFigure ghost = Lay<PowerUpGhostFigure>(s);
            Figure shape = ghost.Get<Figure>("figure");
            s.player.FIGURE = match == 1 ? shape : (shape == Figure.Rook ? Figure.Bishop : Figure.Rook);
            postulates = targets.POSTULATES;
            absorber.AbsorbPowerUp(ghost.gameObject, hero);
            Assert.Equal(postulates + (match == 1 ? ghost.Get<int>("award") : -2), targets.POSTULATES);
            s.Play(0.7f);
            Assert.True(ghost == null);
        }

        // A pickup without a cube (PowerUpFake) also shrinks away.
        GameObject fakePrefab = Host.Asset("Fake", go => { go.tag = "PowerUp"; go.AddComponent<Collider>(); go.AddComponent<PowerUpFake>().Fill(); });
        PowerUpFake fake = Object.Instantiate(fakePrefab).GetComponent<PowerUpFake>();
        absorber.AbsorbPowerUp(fake.gameObject, hero);
        s.Play(0.3f);
        Assert.InRange(fake.transform.localScale.x, 0.03f, 0.149f);
        s.Play(0.4f);
        Assert.True(fake == null);
    }
}
