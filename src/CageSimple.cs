using UnityEngine;

/// <summary>
/// Наследник от Cage, дающий доступ к рендерерам клетки игрового поля
/// </summary>
public class CageSimple : Cage
{
    public Renderer RENDER_ONE
    {
        get
        {
            return meshRenderer;
        }
    }

    public Renderer RENDER_TWO
    {
        get
        {
            return subsidaryMeshRenderer;
        }
    }
}
