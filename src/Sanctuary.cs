/*
 * An obstacle that holds a blessing aura; its HideZ wakes the aura's pillar, and the aura is
 * exposed through a property.
 */
using UnityEngine;
using static Observer;

public class Sanctuary : Obstacle {
    [SerializeField] BlessingAura blessingAura;
    public override void HideZ() {
        blessingAura.WakePillar();
    }

    public BlessingAura BLESSING_AURA {
        get { return blessingAura; }
    }
}
