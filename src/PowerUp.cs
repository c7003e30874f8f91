/*
 * Base pickup: a cube that spins over a letter, which can either fade out or shrink away and then
 * destroys itself. SetType sets the colour, the letter and the weapon type from a
 * WeaponDefinition. ActivateFading starts a 4-second transparency fade. AbsorbedBy starts a short
 * shrink that follows animationCurve. Subclasses reuse the shared timing fields (u, startFadeTime,
 * timeToOvercome) and the shrink formula.
 */
using UnityEngine;


public class PowerUp : MonoBehaviour
{
    [Header("Set in Inspector")]
    [SerializeField]
    private Vector2 rotMinMax = new Vector2(15f, 90f);

    [SerializeField]
    protected Vector3 startScale = new Vector3(0.15f, 0.15f, 0.15f);
    [SerializeField]
    protected Vector3 finalScale = new Vector3(0.03f, 0.03f, 0.03f);

    [Header("Set Dynamically")]
    [SerializeField]
    private WeaponType type;

    private GameObject cube;
    private TextMesh letter;
    private Vector3 rotPerSecond;

    private bool fading;
    protected bool decreasing;

    protected float startFadeTime;
    protected float u;
    protected float uDerrivated;
    protected Vector3 tempScale;
    protected float timeToOvercome;
    [SerializeField]
    protected AnimationCurve animationCurve;

    private Renderer cubeRend;

    /// <summary>
    /// Read-only weapon type, set only by SetType.
    /// </summary>
    public WeaponType TYPE
    {
        get { return type; }
    }

    /// <summary>
    /// Looks up a child named "Cube" and a TextMesh on this object; subclasses that override this
    /// with an empty body skip these lookups.
    /// </summary>
    public virtual void Awake()
    {
        cube = transform.Find("Cube").gameObject;
        letter = GetComponent<TextMesh>();
        cubeRend = cube.GetComponent<Renderer>();

        rotPerSecond = new Vector3(Random.Range(rotMinMax.x, rotMinMax.y), Random.Range(rotMinMax.x, rotMinMax.y), Random.Range(rotMinMax.x, rotMinMax.y));
    }

    public virtual void Update()
    {
        cube.transform.rotation = Quaternion.Euler(rotPerSecond * Time.time);

        // Fading is checked before shrinking, so a fading pickup ignores decreasing until
        // AbsorbedBy clears fading.
        if (fading)
        {
            u = ((Time.time - startFadeTime) / timeToOvercome);

            if (u >= 1)
            {
                Destroy(this.gameObject);
                return;
            }

            // At u = 0.5 the cube alpha is 0.5 and the letter alpha is 0.75, so the letter stays
            // visible longer.
            if (u > 0)
            {
                Color cubeColor = cubeRend.material.color;
                cubeColor.a = 1f - u;
                cubeRend.material.color = cubeColor;
                cubeColor = letter.color;
                cubeColor.a = 1f - 0.5f * u;
                letter.color = cubeColor;
            }
        }
        else if (decreasing)
        {
            u = ((Time.time - startFadeTime) / timeToOvercome);
            // The curve turns linear progress into a blend weight; at weight 0.5 the scale is
            // halfway between 0.15 and 0.03, which is 0.09.
            uDerrivated = animationCurve.Evaluate(u);
            tempScale = (1 - uDerrivated) * startScale + uDerrivated * finalScale;
            transform.localScale = tempScale;
            if (u >= 1)
            {
                Destroy(gameObject);
            }

        }
    }

    public virtual void SetType(WeaponDefinition def)
    {
        cubeRend.material.color = def.color;
        letter.text = def.letter;
        letter.color = Store.GetLetterColor(def.letterColor);
        type = def.type;
    }


    public virtual void AbsorbedBy(AbsorberType aT = AbsorberType.support)
    {
        startFadeTime = Time.time;

        // Time.time already runs at timeScale, so multiplying by it keeps the shrink at 0.6 real
        // seconds; at timeScale 0.5 that is 0.3 game seconds.
        timeToOvercome = 0.6f * Time.timeScale;

        // Turning fading off hands control to the shrink branch; each call restarts the shrink
        // timer.
        fading = false;
        decreasing = true;
    }

    public virtual void ActivateFading()
    {
        fading = true;
        startFadeTime = Time.time;
        // Like the shrink, the fade lasts a fixed 4 real seconds whatever the time scale.
        timeToOvercome = 4 * Time.timeScale;
    }
}
