using UnityEngine;

/// <summary>
/// Наследник от Cage, необходим для создания клеток игровой доски с конкретными материалами для нечетных и четных клеток, а не рандомными, как в Cage
/// </summary>
public class CageConstantColor : Cage
{

    /// <summary>
    /// This repeats the base Awake with a fixed material chosen by index instead of Store.GetMat.
    /// The base Awake is not called, so the mats set-up has to be kept the same in both places.
    /// </summary>
    public override void Awake()
    {
        meshRenderer.material = Store.GetConstantMaterial(colorPrefabIndex);
        subsidaryMeshRenderer.material = Store.GetConstantMaterial(colorPrefabIndex);
        mats = new Material[2];
        mats[0] = meshRenderer.material;
        mats[1] = Store.Get_STANDARD_HIGHLITED;
    }
}
