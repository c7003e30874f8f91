/*
 * Gives an enemy figure a thief aura. While its trigger collider is on, it absorbs the power-ups
 * and postulates it touches for the carrying figure, and it can take glory points from
 * targetsController and later give them back. DelayedStart must run first, since the other members
 * use the references it stores.
 */
using UnityEngine;

public class ThiefSensor : MonoBehaviour
{
    private Absorber absorber;
    private Collider myCollider;
    private FlithTextSpamer flithTextSpamer;
    private TargetsController targetsController;
    private int stealedGloryPoints;
    private Transform blackFigureTransform;

    public void DelayedStart(Absorber aBs, FlithTextSpamer fTs, TargetsController tC, Transform bFt)
    {
        absorber = aBs;
        flithTextSpamer = fTs;
        targetsController = tC;
        blackFigureTransform = bFt;
        myCollider = GetComponent<Collider>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("PowerUp"))
        {
            absorber.AbsorbPowerUp(other.gameObject, blackFigureTransform, AbsorberType.thief);
        }
        else if (other.gameObject.CompareTag("Postulate"))
        {
            absorber.AbsorbPostulate(other.gameObject, blackFigureTransform, AbsorberType.thief);
        }
    } // OnTriggerEnter

    public void EnableAura(bool enableCollider)
    {
        myCollider.enabled = enableCollider;
    } // EnableAura

    public void GloryStealing() // Called from BlackFigure's SendThief()
    {
        int store = targetsController.GLORY_POINTS;
        // Stealing happens once: after a non-zero take, stealedGloryPoints stays set and later
        // calls skip this block. The take is at most 10; for example, 25 points lose 10 and 6
        // points lose all 6. At 0 points nothing is taken, yet the sound still plays.
        if (stealedGloryPoints == 0)
        {
            if (targetsController.GLORY_POINTS > 10)
            {
                targetsController.AddSomeGloryPoints(-10);
                flithTextSpamer.DysplayFlithText("-" + 10.ToString());
                stealedGloryPoints = 10;
            }
            else if (store > 0)
            {
                targetsController.AddSomeGloryPoints(-store);
                flithTextSpamer.DysplayFlithText("-" + store.ToString());
                stealedGloryPoints = store;
            }
            AudioRepository.PlaySound("GhostHeHe");
        }
    } // GloryStealing

    public void ReturLoot()
    {
        // Gives back exactly the amount GloryStealing recorded and shows it as floating text; if
        // nothing was taken, this does nothing.
        if (stealedGloryPoints > 0)
        {
            targetsController.AddSomeGloryPoints(stealedGloryPoints);
            flithTextSpamer.DysplayFlithText("+" + stealedGloryPoints.ToString());
        }
    } // ReturLoot
}
