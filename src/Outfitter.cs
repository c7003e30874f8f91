/*
 * Keeps the visible weapon models in step with a character controller's WeaponState. Each
 * WeaponSlot holds the renderers for one state index; Start hides every slot and shows the current
 * one, and Update swaps slots only when the state changes.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Outfitter : MonoBehaviour
{
    /// <summary>
    /// Found in this object or its children; Start throws if none exists.
    /// </summary>
    CharacterDemoController ac;
    /// <summary>
    /// Remembers the slot shown last, so renderers are toggled only on a change.
    /// </summary>
    int oldWeaponIndex;
    [SerializeField]
    public List<WeaponSlot> weapons;

    void Start()
    {
        ac = GetComponentInChildren<CharacterDemoController>();

        for (int i = 0; i < weapons.Count; i++)
        {
            for (int j = 0; j < weapons[i].models.Count; j++)
            {
                weapons[i].models[j].enabled = false;
            }
        }

        // WeaponState must be a valid index into weapons, here and in Update.
        for (int j = 0; j < weapons[ac.WeaponState].models.Count; j++)
        {
            weapons[ac.WeaponState].models[j].enabled = true;
        }
        oldWeaponIndex = ac.WeaponState;
    }

    void Update()
    {
        if (ac.WeaponState != oldWeaponIndex)
        {
            // The old slot is hidden before the new one is shown, so a renderer listed in both
            // slots ends up enabled.
            for (int i = 0; i < weapons[oldWeaponIndex].models.Count; i++)
            {
                weapons[oldWeaponIndex].models[i].enabled = false;
            }

            for (int j = 0; j < weapons[ac.WeaponState].models.Count; j++)
            {
                weapons[ac.WeaponState].models[j].enabled = true;
            }
            oldWeaponIndex = ac.WeaponState;
        }
    }
}

[System.Serializable]
public class WeaponSlot
{
    [SerializeField]
    public List<Renderer> models = new List<Renderer>();
}
