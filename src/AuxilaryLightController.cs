/*
 * Resets the object's world rotation to identity in LateUpdate, after all Update calls of the
 * frame, so it stays unrotated even when its parent turns.
 */
using UnityEngine;

public class AuxilaryLightController : MonoBehaviour
{
    private void LateUpdate()
    {
        transform.rotation = Quaternion.Euler(Vector3.zero);
    }
}
