using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Pickups in the battle (scene 1): bonuses, postulates and the caches' ghosts, keys and chests.</summary>
public class PickupTests : EngineTest
{
    /// <summary>Lets the caches' assistant lay pickups, as it does beside new rows, until one of the kind lies on the deck.</summary>
    static T Lay<T>(SpellScene sc) where T : PowerUp
    {
        SpawnerAssistantSecret caches = (SpawnerAssistantSecret)sc.b.spawnerAssistants[2];
        for (int i = 0; i < 100; i++)
        {
            T found = sc.b.deck.GetComponentsInChildren<T>().FirstOrDefault(p => p.GetType() == typeof(T));
            if (found != null) return found;
            caches.SpawnBonus(0, 12);
        }
        throw new Xunit.Sdk.XunitException("no " + typeof(T).Name);
    }

    [Fact]
    public void J24_Pickups()
    {
        KeptObjects.Build();
        SturmModificator.CACHES = true;
        SpellScene sc = SpellScene.Start();
        sc.Begin();
        Absorber absorber = sc.b.absorber;
        Transform hero = sc.b.hero.transform;
        Bandolier tome = sc.b.bandolier;
        TargetsController targets = sc.b.targets;

        // A bonus goes into the Tome's first free slot; the cube rides over the hero and shrinks away.
        PowerUp bonus = sc.Bonus(3, 4, WeaponType.lava);
        absorber.AbsorbPowerUp(bonus.gameObject, hero);
        Assert.Equal(WeaponType.lava, tome[0]);
        Assert.Same(hero, bonus.transform.parent);
        Assert.Equal(new Vector3(0, 2, 0), bonus.transform.localPosition);
        sc.Play(0.7f);
        Assert.True(bonus == null);
        // Purify charges the wall, the gift of fate heals at once: neither takes a slot.
        absorber.AbsorbPowerUp(sc.Bonus(3, 4, WeaponType.purify).gameObject, hero);
        Assert.True(tome.PURIFY_READY);
        int vitality = sc.b.hunter.ENERGY;
        absorber.AbsorbPowerUp(sc.Bonus(3, 4, WeaponType.giftOfFate).gameObject, hero);
        Assert.Equal(vitality + 5, sc.b.hunter.ENERGY);
        Assert.Equal(WeaponType.none, tome[1]);
        // A postulate counts one.
        GameObject postulate = Object.Instantiate(sc.b.postulatePrefab, new Vector3(0.3f, 2f, 4.4f), Quaternion.identity);
        sc.b.spawner.AddBonusOrTrap(postulate);
        absorber.AbsorbPostulate(postulate, hero);
        Assert.Equal(1, targets.POSTULATES);
        sc.Play(0.8f);
        Assert.True(postulate == null);

        // The caches: a key, then the chest it opens pays by the key's kind.
        SpawnerAssistantSecret caches = (SpawnerAssistantSecret)sc.b.spawnerAssistants[2];
        absorber.AbsorbPowerUp(Lay<PowerUpKey>(sc).gameObject, hero);
        Assert.True(caches.PLAYER_HAVE_KEY);
        int postulates = targets.POSTULATES, glory = targets.GLORY_POINTS;
        absorber.AbsorbPowerUp(Lay<PowerUpChest>(sc).gameObject, hero);
        Assert.False(caches.PLAYER_HAVE_KEY);
        sc.Play(1.6f);
        int[] paid = { tome[1] != WeaponType.none ? 1 : 0, targets.POSTULATES - postulates == 3 ? 1 : 0, targets.GLORY_POINTS - glory == 100 ? 1 : 0 };
        Assert.Equal(1, paid[caches.KEY_INDEX]);
        Assert.Equal(1, paid.Sum());

        // A ghost pays its award to a hero of its shape and takes 2 postulates from another.
        for (int match = 1; match >= 0; match--)
        {
            PowerUpGhostFigure ghost = Lay<PowerUpGhostFigure>(sc);
            Figure shape = ghost.Get<Figure>("figure");
            sc.b.player.FIGURE = match == 1 ? shape : (shape == Figure.Rook ? Figure.Bishop : Figure.Rook);
            postulates = targets.POSTULATES;
            absorber.AbsorbPowerUp(ghost.gameObject, hero);
            Assert.Equal(postulates + (match == 1 ? ghost.Get<int>("award") : -2), targets.POSTULATES);
            sc.Play(0.7f);
            Assert.True(ghost == null);
        }

        // A pickup without a cube (PowerUpFake) also shrinks away.
        GameObject fakePrefab = Host.Asset("Fake", go => { go.tag = "PowerUp"; go.AddComponent<Collider>(); go.AddComponent<PowerUpFake>().Fill(); });
        PowerUpFake fake = Object.Instantiate(fakePrefab).GetComponent<PowerUpFake>();
        absorber.AbsorbPowerUp(fake.gameObject, hero);
        sc.Play(0.3f);
        Assert.InRange(fake.transform.localScale.x, 0.03f, 0.149f);
        sc.Play(0.4f);
        Assert.True(fake == null);
    }
}
