/*
 * Per-advisor settings: the native clan index and the portrait's rotation angles.
 */
using UnityEngine;

[System.Serializable]
public class AssistantDefinition
{
    public int nativeClanIndex;
    public Vector3 spriteRotation;
}
