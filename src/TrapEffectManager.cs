/*
 * Binds a trap prefab to a TrapParticleController. PrepareEffect must run first: it moves the
 * controller to this trap and places the effects for this trap type. ActivateTrap and ClearTrap
 * then forward to the controller.
 */
using UnityEngine;

public class TrapEffectManager : MonoBehaviour
{
    [Tooltip("Задать тип ловушки характерный для этого префаба")]
    [SerializeField] private TrapType type;
    private TrapParticleController trapParticleController;
    private Vector3 tempVector;

    public void PrepareEffect(TrapParticleController tPC)
    {
        trapParticleController = tPC;
        tempVector = transform.position;
        // x and z follow the trap, while the height is always 1.52.
        tempVector.y = 1.52f;
        trapParticleController.transform.position = tempVector;
        trapParticleController.PlaceTrap(type);
    }

    public void ActivateTrap()
	{
        trapParticleController.ActivateTrap();
	}

    public void ClearTrap()
	{
        trapParticleController.ClearTrap();
	}
}
