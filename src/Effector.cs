/*
 * Turns a flame look on and off for one renderer: extra effect objects are toggled, and unless
 * particlesOnly is set the mesh effect is applied through PSMeshRendererUpdater or the renderer is
 * reset to the material cached at Start.
 */
using UnityEngine;

public class Effector : MonoBehaviour
{
    [SerializeField] private GameObject[] addituonalEffects;

    private Material defMaterial;
    private Renderer renderer;

    [SerializeField] private PSMeshRendererUpdater pSMeshRendererUpdater;

    public virtual void Start()
    {
        renderer = GetComponent<Renderer>();
        // Reading renderer.material gives this renderer its own material instance; caching it lets
        // deactivation restore it, so Start must run before DeactivateFlameEffect.
        defMaterial = renderer.material;
    }

    public void ActivateFlameEffect(bool particlesOnly = false)
    {
        foreach (GameObject g in addituonalEffects)
        {
            g.SetActive(true);
        }

        if (!particlesOnly)
        {
            pSMeshRendererUpdater.UpdateMeshEffect(this.gameObject);
        }
    }

    public void DeactivateFlameEffect(bool particlesOnly = false)
    {
        foreach (GameObject g in addituonalEffects)
        {
            g.SetActive(false);
        }

        if (!particlesOnly)
        {
            // A one-slot array drops any extra materials before the cached one is put back.
            renderer.materials = new Material[1];
            renderer.material = defMaterial;
        }
    }
}
