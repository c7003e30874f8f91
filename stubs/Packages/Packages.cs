// Stand-ins for packages beside the engine: TMPro (text), Cinemachine (camera impulses) and the
// asset-store components the scripts use (Outline, the demo character controllers, the mesh-effect
// updater, LOD_Holder). They keep state only.
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : Object
    {
    }

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
        public float fontSize = 36;
        public TMP_FontAsset font;
    }
}

namespace Cinemachine
{
    public class CinemachineImpulseSource : MonoBehaviour
    {
        internal Vector3 lastImpulse;

        public void GenerateImpulse(Vector3 velocity) => lastImpulse = velocity;
    }
}

/// <summary>Outlines the object's renderers with a mask and a fill material.</summary>
public class Outline : MonoBehaviour
{
    public enum Mode { OutlineAll }

    public Mode OutlineMode;
    public Color OutlineColor = Color.white;
    public float OutlineWidth = 2f;
    protected Renderer[] renderers;
    protected Material outlineMaskMaterial;
    protected Material outlineFillMaterial;
    protected bool needsUpdate;

    public virtual void Awake()
    {
        renderers = GetComponentsInChildren<Renderer>();
        outlineMaskMaterial = Instantiate(Resources.Load<Material>("Materials/OutlineMask"));
        outlineFillMaterial = Instantiate(Resources.Load<Material>("Materials/OutlineFill"));
        LoadSmoothNormals();
        needsUpdate = true;
    }

    /// <summary>Smooth normals only shape the drawn outline; there is nothing to draw here.</summary>
    protected void LoadSmoothNormals()
    {
    }

    void Update()
    {
        if (!needsUpdate) return;
        needsUpdate = false;
        outlineFillMaterial.color = OutlineColor;
        outlineFillMaterial.SetFloat("_OutlineWidth", OutlineWidth);
    }
}

public class CharacterDemoController : MonoBehaviour
{
    public int WeaponState;
}

public class PhysicsCharacterController : MonoBehaviour
{
    public int WeaponState;
}

public class PSMeshRendererUpdater : MonoBehaviour
{
    internal GameObject meshObject;

    public void UpdateMeshEffect(GameObject go) => meshObject = go;
}

public class LOD_Holder : MonoBehaviour
{
}
