using UnityEngine;

public class FakeBlessingController : BlessingController {
    public override void EnableSanctuaryAura(bool enableCollider) {
        // Służy tylko i wyłącznie do zapobiegania wywołań w Povastionach 
        // w trakcie licznych wizyt do Sanctuary-klasy
    }

    public override bool CanCreateSanctuary(int x, out GameObject prefabPillar) {
        // The out parameter must be assigned even when creation is refused.
        prefabPillar = null;
        return false;
    }
}
