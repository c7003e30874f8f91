/*
 * Button pickup placed by TrapSpawnerAssistantObstacle: it swaps material when pressed or released
 * and shrinks away once fading is requested. TRAP_SPAMER must be set before ActivateFading runs.
 */
using UnityEngine;

public class PowerUpButton : PowerUp
{
    [SerializeField]
    private Material[] materials;
    [SerializeField]
    private MeshRenderer subsidaryMesh;

    private TrapSpawnerAssistantObstacle trapSpawnerAssistantObstacle;

    /// <summary>
    /// The empty body skips the base lookups of cube and letter, which this class never uses.
    /// </summary>
    public override void Awake()
    {

    }

    public TrapSpawnerAssistantObstacle TRAP_SPAMER
    {
        set { trapSpawnerAssistantObstacle = value; }
    }

    /// <summary>
    /// Only the shrink branch is kept; there is no spin and no alpha fade.
    /// </summary>
    public override void Update()
    {
        //кнопка просто уменьшается (по сути, падает)
        if (decreasing)
        {
            u = ((Time.time - startFadeTime) / timeToOvercome);
            uDerrivated = animationCurve.Evaluate(u);

            tempScale = (1 - uDerrivated) * startScale + uDerrivated * finalScale;
            transform.localScale = tempScale;
            if (u >= 1)
            {
                Destroy(gameObject);
            }

        }
    }

    /// <summary>
    /// Acts only on the first call: it tells the spawner the button is gone and starts a
    /// one-real-second shrink.
    /// </summary>
    public override void ActivateFading()
    {
        if (!decreasing)
        {
            trapSpawnerAssistantObstacle.BUTTON_IN_FIELD = false;

            decreasing = true;
            startFadeTime = Time.time;
            timeToOvercome = Time.timeScale;
        }
    }

    /// <summary>
    /// materials[1] is the pressed look and materials[0] the idle look.
    /// </summary>
    public void ActivateButton()
    {
        subsidaryMesh.material = materials[1];
    }

    public void ButtonLeaving()
    {
        subsidaryMesh.material = materials[0];
    }

}
