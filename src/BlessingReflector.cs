/*
 * Fills the three blessing icons with options drawn from the currently available blessings.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlessingReflector : MonoBehaviour {
    [SerializeField] BlessingIcon[] blessingIcons;
    readonly List<WeaponType> tempBlessingList = new List<WeaponType>();

    public void Set(BlessingController bC) {
        for (int i = 0; i < 3; i++) {
            blessingIcons[i].Set(bC);
        }

        PrepareMenu(WeaponType.none);
    }

    public void PrepareMenu(WeaponType previosBlessing) {
        tempBlessingList.Clear();

        foreach (WeaponType wT in Store.CURRENTLY_AVAILABLE_BLESSINGS) {
            tempBlessingList.Add(wT);
        }

        // With more than three available, the previous blessing is dropped first so it is not
        // offered again, then random entries are removed until three remain. For example, five
        // with the previous one among them leaves four, then one random removal leaves three.
        if (tempBlessingList.Count > 3) {
            if (previosBlessing != WeaponType.none) {
                tempBlessingList.Remove(previosBlessing);
            }

            while (tempBlessingList.Count > 3) {
                int index = Random.Range(0, tempBlessingList.Count);
                tempBlessingList.RemoveAt(index);
            }

            CreateThreeVariants();
        } else {
            // CreateThreeVariants reads indexes 0 to 2, so this branch relies on exactly three
            // being available.
            CreateThreeVariants();
        }
    }

    private void CreateThreeVariants() {
        for (int i = 0; i < 3; i++) {
            blessingIcons[i].CreateBlessingOption(tempBlessingList[i]);
        }
    }
}
