using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The scene dressing and small helper scripts, run by the engine's frames and messages.</summary>
public class DressingTests : EngineTest
{
    [Fact]
    public void J51_DressingActsOnItsObjects()
    {
        Camera camera = KeptObjects.MainCamera();
        GameObject root = new GameObject("Dressing");
        root.SetActive(false);
        GameObject cloud = Host.Asset("Cloud", go => { go.AddComponent<SpriteRenderer>(); go.AddComponent<Cloud>().Set("sizeIndex", 2); });
        SceneKit.Make<CloudsController>("Clouds", root.transform).Set("cloundPrefabs", new[] { cloud }).Set("possibleColors", new[] { Color.red });
        CameraRotation pivot = SceneKit.Make<CameraRotation>("Pivot", root.transform);
        AuxilaryLightController light = SceneKit.Make<AuxilaryLightController>("Light", pivot);
        SceneKit.Make<DemoCameraSwitcher>("Switcher", root.transform)
            .Set("possiblePositions", new[] { new Vector3(1, 2, 3), new Vector3(4, 5, 6) })
            .Set("possibleRotations", new[] { new Vector3(10, 0, 0), new Vector3(0, 20, 0) });
        PowerBar bar = SceneKit.Make<PowerBar>("PowerBar", root.transform).Fill();
        GameObject button = new GameObject("Button");
        button.transform.SetParent(root.transform);
        button.AddComponent<RectTransform>();
        button.AddComponent<TestButtonIncreaser>();
        Outfitter outfitter = SceneKit.Make<Outfitter>("Hero", root.transform);
        CharacterDemoController hero = SceneKit.Make<CharacterDemoController>("Body", outfitter);
        MeshRenderer sword = SceneKit.Make<MeshRenderer>("Sword", outfitter), bow = SceneKit.Make<MeshRenderer>("Bow", outfitter);
        outfitter.weapons = new List<WeaponSlot> { new WeaponSlot { models = { sword } }, new WeaponSlot { models = { bow } } };
        root.SetActive(true);
        Host.Frame();

        // The pivot turns 75 degrees a second to the left; the light on it keeps its world rotation.
        float y0 = pivot.transform.rotation.eulerAngles.y;
        Host.Run(1);
        Assert.InRange((y0 - pivot.transform.rotation.eulerAngles.y + 360) % 360, 74.9f, 75.1f);
        Assert.Equal(Vector3.zero, light.transform.rotation.eulerAngles);

        // A cloud drifts at its speed and wraps at the edge: one lap of 36 units brings it back.
        Cloud first = GameObject.Find("Cloud(Clone)").GetComponent<Cloud>();
        float x0 = first.transform.position.x, lap = 36 / System.Math.Abs(first.Get<float>("speed"));
        Assert.Equal(Color.red, first.GetComponent<SpriteRenderer>().color);
        Host.Run(lap / 2);
        Assert.InRange(System.Math.Abs(first.transform.position.x - x0), 17.8f, 18.2f);
        Host.Run(lap / 2);
        Assert.InRange(first.transform.position.x, x0 - 0.1f, x0 + 0.1f);

        // V swaps the main camera between the two presets.
        Host.PressKey(KeyCode.V);
        Host.Run(0.04f);
        Assert.Equal(new Vector3(4, 5, 6), camera.transform.position);
        Host.PressKey(KeyCode.V);
        Host.Run(0.04f);
        Assert.Equal(new Vector3(1, 2, 3), camera.transform.position);

        // OnGUI draws the bar centred, 5 pixels above the bottom of the 1920x1080 screen.
        (Rect at, Texture drawn) = Assert.Single(GUI.Drawn);
        Assert.Same(bar.powerBarGraphic, drawn);
        Assert.Equal((928f, 1011f, 64f, 64f), (at.x, at.y, at.width, at.height));

        // Hovering grows the button; leaving restores it.
        Host.Send(button, "OnPointerEnter");
        Assert.Equal(new Vector3(1.08f, 1.1f, 1), button.transform.localScale);
        Host.Send(button, "OnPointerExit");
        Assert.Equal(new Vector3(1, 1, 1), button.transform.localScale);

        // Only the renderers of the current weapon state are shown.
        Assert.True(sword.enabled);
        Assert.False(bow.enabled);
        hero.WeaponState = 1;
        Host.Frame();
        Assert.False(sword.enabled);
        Assert.True(bow.enabled);

        // The animator's state messages turn root motion off inside the state and on again after.
        Animator animator = hero.gameObject.AddComponent<Animator>();
        RootMotionOff state = new RootMotionOff();
        state.OnStateEnter(animator, animator.GetCurrentAnimatorStateInfo(0), 0);
        Assert.False(animator.applyRootMotion);
        state.OnStateExit(animator, animator.GetCurrentAnimatorStateInfo(0), 0);
        Assert.True(animator.applyRootMotion);
    }
}
