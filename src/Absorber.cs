/*
 * Routes a picked-up power-up or postulate to its effect according to which kind of absorber
 * touched it. AbsorbPowerUp parents the item above the absorber and plays a sound. It applies the
 * item's effect through Reduction only for the player and the ball. AbsorbPostulate adds a
 * postulate only for those same two. Both methods unregister the item from the SimpleSpawner that
 * Start caches from the deck object, so Start must run before any absorb call.
 */
using UnityEngine;
using static Observer;

public class Absorber : MonoBehaviour {
    [SerializeField] Bandolier bandolier;
    [SerializeField] GameObject deckGo;
    /// <summary>
    /// Gift of fate heal amount. Start raises it from 5 to 9 when Store.FIGURE_SET_INDEX is 7.
    /// </summary>
    int healthReplenishForGift = 5;

    ParticleController particleController;
    TargetsController targetsController;
    SimpleSpawner simpleSpawner;

    [SerializeField] Transform spawnCardSourceTransfom;
    [SerializeField] PlayerHunter playerHunter;
    Camera mainCam;

    private void Start() {
        mainCam = Camera.main;
        particleController = deckGo.GetComponent<ParticleController>();
        targetsController = deckGo.GetComponent<TargetsController>();
        simpleSpawner = deckGo.GetComponent<SimpleSpawner>();
        if (Store.FIGURE_SET_INDEX == 7) {
            healthReplenishForGift = 9;
        }
    }

    public void AbsorbPowerUp(GameObject go, Transform absorberTransform, AbsorberType who = AbsorberType.player) {
        PowerUp pU = go.GetComponent<PowerUp>();
        if (who == AbsorberType.player) {
            AudioRepository.PlaySound("AbsorbPowerUp");
            // The player's heal and postulate particle flags are kept exclusive: this branch
            // clears the postulate flag before setting the heal flag, and AbsorbPostulate does the
            // reverse.
            if (particleController.GET_POSTULATE_SHOW) { particleController.GET_POSTULATE_SHOW = false; }
            particleController.HEAL_SHOW = true;

            RaiseLittle(go, absorberTransform);
            Reduction(pU, absorberTransform.position);
        } else if (who == AbsorberType.ball) {
            AudioRepository.PlaySound("AbsorbPowerUp");
            RaiseLittle(go, absorberTransform);
            Reduction(pU, absorberTransform.position);
        } else if (who == AbsorberType.warlock) {
            // ничего 
        } else if (who == AbsorberType.thief) {
            RaiseLittle(go, absorberTransform);
            AudioRepository.PlaySound("GhostHeHe");
        } else if (who == AbsorberType.support) {
            RaiseLittle(go, absorberTransform);
            AudioRepository.PlaySound("AbsorbPowerUp");
        }

        // Runs for every absorber type, warlock included, so the item is always unregistered and
        // told who took it even when no effect applies.
        simpleSpawner.RemoveBonus(go);
        pU.AbsorbedBy(who);
    }

    private void RaiseLittle(GameObject go, Transform absorberTransform) {
        go.transform.SetParent(absorberTransform);
        go.transform.localPosition = new Vector3(0, 2f, 0);
    }

    private void Reduction(PowerUp pu, Vector3 absorberPosition) {
        // Gift of fate is spent at once: it heals by healthReplenishForGift, shows a card and
        // shows a floating number at the absorber's screen point. Purify only sets a flag. Every
        // other type except none goes to the bandolier.
        if (pu.TYPE == WeaponType.giftOfFate) {
            bandolier.ShowCard(spawnCardSourceTransfom.position, 1, WeaponType.giftOfFate);
            playerHunter.CreateFloatingScore(healthReplenishForGift, mainCam.WorldToScreenPoint(absorberPosition));
            OnReplenishHealth(healthReplenishForGift);
            OnBonusUsed(WeaponType.giftOfFate);
        } else if (pu.TYPE == WeaponType.purify) {
            bandolier.PURIFY_READY = true;
        } else if (pu.TYPE != WeaponType.none) { // В любом другом случае
            bandolier.TryAddWeaponToBandolier(pu.TYPE);
        }
    }

    public void AbsorbPostulate(GameObject postulateGo, Transform carrier, AbsorberType who = AbsorberType.player) {
        // Done before the branch, so every absorber type removes the postulate from the spawner.
        simpleSpawner.RemoveBonus(postulateGo);

        if (who == AbsorberType.player) {
            if (particleController.HEAL_SHOW) { particleController.HEAL_SHOW = false; }
            particleController.GET_POSTULATE_SHOW = true;

            AudioRepository.PlaySound("AbsorbPowerUp");
            targetsController.AddPostulate(1);
        } else if (who == AbsorberType.ball) {
            particleController.EspecialParticleRelease(carrier.position, 3, 3f);
            AudioRepository.PlaySound("AbsorbPowerUp");
            targetsController.AddPostulate(1);
        } else if (who == AbsorberType.thief) {
            AudioRepository.PlaySound("GhostHeHe");
        }

        // The postulate is destroyed 0.75 seconds after the carrier takes it, whatever the
        // absorber type; for warlock and support this is all that happens.
        PostulateRotation pR = postulateGo.GetComponent<PostulateRotation>();
        pR.TakeIt(carrier);
        Destroy(postulateGo, 0.75f);
    }
}
