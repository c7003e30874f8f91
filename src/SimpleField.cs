/*
 * Start builds an 8 by 8 grid of tiles under transformDeck at height 1.72, alternating two
 * prefabs. The extra n++ after each row makes each row start with the other prefab, giving a
 * checkerboard, and the 0.15 shifts widen the spacing to 1.65.
 */
using UnityEngine;

public class SimpleField : MonoBehaviour
{
    private int n;
    [SerializeField] private GameObject[] cagesPrefab;
    [SerializeField] private Transform transformDeck;
    private float shiftX;
    private float shiftZ;
    
    void Start()
    {
        for (float i = -6; i < 6; i += 1.5f)
        {
            for (float j = -6; j < 6; j += 1.5f)
            {
                GameObject clone = Instantiate(cagesPrefab[n%2], new Vector3(j + shiftX, 1.72f, i + shiftZ), Quaternion.identity);
                n++;
                shiftX += 0.15f;
                clone.transform.SetParent(transformDeck);

            }
            n++;
            shiftX = 0;
            shiftZ += 0.15f;
        }
       
    }
    
}
