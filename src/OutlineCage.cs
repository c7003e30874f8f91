using UnityEngine;

/// <summary>
/// Логика для контура, отображающая зону действия эффектов изгнания и связывания (используется на сцене Штурма)
/// </summary>
public class OutlineCage : Outline
{
	#region Awake()
	/// <summary>
	/// Метод Awake() переопределен для того, чтобы отключить лишние вычисления
	/// </summary>
	public override void Awake()
    {
        // Only this object's own renderer gets an outline, in place of the base class collecting
        // renderers.
        renderers = new Renderer[1];
        renderers[0] = GetComponent<Renderer>();


        // Instantiated copies keep per-object outline settings from changing the shared material
        // assets.
        outlineMaskMaterial = Instantiate(Resources.Load<Material>("Materials/OutlineMask"));
        outlineFillMaterial = Instantiate(Resources.Load<Material>("Materials/OutlineFill"));

        outlineMaskMaterial.name = "OutlineMask (Instance)";
        outlineFillMaterial.name = "OutlineFill (Instance)";

        // Smooth normals still have to be loaded so the fill outline is shaped correctly.
        LoadSmoothNormals();

        // Makes the base class apply the material properties on its next update.
        needsUpdate = true;
    }
	#endregion
}
