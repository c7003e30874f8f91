/*
 * Re-places a pooled debris object, re-enables its pieces, optionally blasts them outward from the
 * new position, and five seconds later hands itself back to the repository given in FirstStart.
 */
using UnityEngine;

public class ExplosionFactory : MonoBehaviour
{
    [SerializeField] private Rigidbody[] rgs;
    private FractureRepository fractureRepository;
    [SerializeField] private GameObject[] hisParts;

    [SerializeField] private float radius = 15;
    [SerializeField] private float power = 0.2f;
    [SerializeField] private float upwards = 0.5f;

    public void FirstStart(FractureRepository frRep)
    {
        fractureRepository = frRep;
    }

    public void ReStart(Vector3 pos, bool explode = false)
    {
        transform.position = pos;
        foreach (GameObject g in hisParts)
        {
            g.SetActive(true);
        }
        if (explode)
        {
            foreach (Rigidbody r in rgs)
            {
                // Impulse mode applies power at once, and pieces within radius 15 of pos are
                // pushed away from that point.
                r.AddExplosionForce(power, pos, radius, upwards, ForceMode.Impulse);
            }
        }

        Invoke("AddSleep", 5.0f);
    }

    private void AddSleep()
    {
        fractureRepository.DeActivate(gameObject, this);
    }
}
