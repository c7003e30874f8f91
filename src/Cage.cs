/*
 * Runs one board cell: its material, outline, click handling and flame effect. Awake takes the
 * base material from Store by colorPrefabIndex and pairs it with the shared highlighted material.
 * DelayedStart must be called next, since ChangeOutline, OnMouseDown and Effect use the objects it
 * stores. A cell set blinking through IS_BLINKING is a move target: clicking it stops blinking,
 * turns off attacking and starts movement to PosInArray. Other clicks play a refusal sound unless
 * coins were added.
 */
using UnityEngine;

/// <summary>
/// Адаптированный вариант класса Cage,
/// отвечающий за работу клеток игрового поля, вставка из проекта "Пример матча-3 с анимациями, стоп-кадрами, эффектами."
/// </summary>
public class Cage : MonoBehaviour, IOutlineable
{
    [SerializeField]
    protected MeshRenderer meshRenderer;
    [SerializeField]
    protected MeshRenderer subsidaryMeshRenderer;
    [SerializeField]
    protected int colorPrefabIndex;
    protected Material[] mats;

    [SerializeField]
    protected ParticleSystem clickCageParticle;

    protected bool blinkingGoes;

    protected Color colorVisible;

    protected GameManager gameManager;
    protected SimpleSpawner simpleSpawner;

    protected Vector2 pos;

    protected Outline outline;
    protected Effector effector;
    protected TargetsController targetsController;

    public virtual void Awake()
    {
        meshRenderer.material = Store.GetMat(colorPrefabIndex);
        subsidaryMeshRenderer.material = Store.GetMat(colorPrefabIndex);
        mats = new Material[2];
        mats[0] = meshRenderer.material;
        mats[1] = Store.Get_STANDARD_HIGHLITED;
    }

    public void DelayedStart(GameManager gm, SimpleSpawner sS, TargetsController tC)
    {
        gameManager = gm;
        simpleSpawner = sS;
        targetsController = tC;
        colorVisible = meshRenderer.material.color;
        outline = GetComponent<Outline>();
        outline.enabled = false;
        effector = GetComponent<Effector>();
    }

    public Material MATERIAL
    {
        get
        {
            return mats[0];
        }
    }

    public void ChangeOutline(bool activate, Color clr)
    {
        if (!activate)
        {
            outline.enabled = activate;
            return;
        }
        // Outlines show only while the GameManager is blinking: green on a blinking cell, red on
        // the others. A request to hide the outline is honoured before this check.
        if (!gameManager.IS_BLINKING) return;
        if (blinkingGoes)
        {
            outline.OutlineColor = Color.green;
        }
        else
        {
            outline.OutlineColor = Color.red;
        }
        outline.enabled = activate;
    }

    protected void OnMouseDown()
    {
        if (blinkingGoes)
        {
            clickCageParticle.Play();
            simpleSpawner.InterActWithColliders(true);
            gameManager.StopBlinking();
            gameManager.CAN_ATACK = false;
            gameManager.ActivateMoving(pos);
        }
        else
        {
            if (!targetsController.COINS_ADDED) AudioRepository.Disagreement();            
        }      
    }

    public bool IS_BLINKING
    {
        set
        {
            blinkingGoes = value;
        }
    }

    public Vector2 PosInArray
    {
        set { pos = value; }
        get { return pos;  }
    }

    /// <summary>
    /// 0 starts the flame, 1 stops it, and any other value does nothing.
    /// </summary>
    public void Effect(int n = 0)
    {
        switch (n)
        {
            case 0:
                effector.ActivateFlameEffect();
                break;
            case 1:
                effector.DeactivateFlameEffect();
                break;
        }
    }

    public void Highlight(int hT)
    {
        // Even hT restores the base material and odd hT selects the highlight; for example, 2
        // gives mats[0] and 3 gives mats[1].
        meshRenderer.material = mats[hT % 2];
    }
}
