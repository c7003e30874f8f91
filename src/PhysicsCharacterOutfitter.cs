/*
 * Does the same slot swapping as Outfitter, but follows the WeaponState of a
 * PhysicsCharacterController. Start hides every renderer and shows the slot for the current state;
 * Update, for example on a change from 0 to 2, hides slot 0 and then shows slot 2.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PhysicsCharacterOutfitter : MonoBehaviour
{
    PhysicsCharacterController cpc;
    int oldWeaponIndex;
    [SerializeField]
    public List<WeaponSlot> weapons;

    void Start()
    {
        // Searches this object and its children; without a controller the later reads throw.
        cpc = GetComponentInChildren<PhysicsCharacterController>();

        for (int i = 0; i < weapons.Count; i++)
        {
            for (int j = 0; j < weapons[i].models.Count; j++)
            {
                weapons[i].models[j].enabled = false;
            }
        }

        for (int j = 0; j < weapons[cpc.WeaponState].models.Count; j++)
        {
            weapons[cpc.WeaponState].models[j].enabled = true;
        }
        oldWeaponIndex = cpc.WeaponState;
    }

    void Update()
    {
        // Comparing with the cached index keeps the loops from running every frame.
        if (cpc.WeaponState != oldWeaponIndex)
        {
            for (int i = 0; i < weapons[oldWeaponIndex].models.Count; i++)
            {
                weapons[oldWeaponIndex].models[i].enabled = false;
            }

            for (int j = 0; j < weapons[cpc.WeaponState].models.Count; j++)
            {
                weapons[cpc.WeaponState].models[j].enabled = true;
            }
            oldWeaponIndex = cpc.WeaponState;
        }
    }
}
