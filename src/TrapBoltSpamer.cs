/*
 * Pools crossbow bolts and places bolt-wheel traps. DelaydStart must run first: it makes 80
 * inactive bolts under anchorStatic and stores the deck transform. Each new wheel gets eight bolts
 * from the pool plus the eight shared local positions and rotations. Bolts come back through
 * AddToSleep, while WHEEL_CONTER and ActivateAllTraps work on the list of placed wheels.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrapBoltSpamer : MonoBehaviour
{
    [SerializeField]
    private GameObject prefabWheelTrap;
    [SerializeField]
    private GameObject prefabTrapBolt;
    [SerializeField]
    private Transform anchorStatic;

    /// <summary>
    /// Both arrays have eight entries, one per bolt a wheel holds, and positions and rotations
    /// match by index.
    /// </summary>
    readonly Vector3[] basicLocalPositions =
    {
        new Vector3(-0.1f, -0.07f, 0.3f), new Vector3(0.4f, -0.07f, 0.08f), new Vector3(0.08f, -0.07f, -0.4f), new Vector3(-0.35f, -0.07f, -0.1f),
        new Vector3(-0.25f, 0f, 0.3f), new Vector3(-0.25f, 0f, -0.25f), new Vector3(0.3f, 0f, -0.25f), new Vector3(0.25f, 0f, 0.3f)
    };

    readonly Vector3[] basicLocalRotations =
    {
        new Vector3(0f, -15f, 0f), new Vector3(0f, 75f, 0f), new Vector3(0f, 165f, 0f), new Vector3(0f, 255f, 0f),
        new Vector3(0f, 315f, 0f), new Vector3(0f, 225f, 0f), new Vector3(0f, 135f, 0f), new Vector3(0f, 45f, 0f)
    };

    private List<TrapBolt> sleepingBolts;
    private GameObject go;
    private TrapBolt trapBolt;
    private List<TrapBolt> bandolier;
    private List<BoltWheelTrap> boltWheelInGame;
    private Transform deckTransform;

    public void DelaydStart(Transform deck) // Подается сюда из Dealer's Room Decks
    {
        sleepingBolts = new List<TrapBolt>();
        for (int i = 0; i < 80; i++)
        {
            go = Instantiate(prefabTrapBolt);
            go.transform.SetParent(anchorStatic);
            trapBolt = go.GetComponent<TrapBolt>();
            trapBolt.SetController(this);  // Указываем спавн-контроллер, который будет управлять объектом
            go.SetActive(false);
            sleepingBolts.Add(trapBolt);
        }
        boltWheelInGame = new List<BoltWheelTrap>();
        deckTransform = deck;
    }

    /// <summary>
    /// Grid cells are 1.1 units apart, with x shifted by -3. For example, xPos 2 and zPos 3 place
    /// the wheel at (-0.8, 1.6, 3.3) before it is parented to the deck.
    /// </summary>
    public EnemyFigure CreateAnotherWheelTrap(int xPos, float zPos)
    {
        go = Instantiate(prefabWheelTrap, new Vector3(-3f + xPos * 1.1f, 1.6f, zPos * 1.1f), Quaternion.identity);
        go.transform.SetParent(deckTransform);

        BoltWheelTrap bwt = go.GetComponent<BoltWheelTrap>();
        bwt.PrimarySet(anchorStatic, this, basicLocalPositions, basicLocalRotations);
        Reload(bwt);
        boltWheelInGame.Add(bwt);
        return go.GetComponent<EnemyFigure>();
    }

    public int WHEEL_CONTER
    {
        get
        {
            // Destroyed wheels compare equal to null under Unity's overloaded ==, so rebuilding
            // the list drops them and the count covers only live wheels.
            List<BoltWheelTrap> list = new List<BoltWheelTrap>();
            foreach (BoltWheelTrap bwt in boltWheelInGame)
            {
                if(bwt != null)
                {
                    list.Add(bwt);
                }
            }
            boltWheelInGame = list;
            return boltWheelInGame.Count;
        }
    }

    public void AddToSleep(TrapBolt tB)  // Срабатывает по событию OnTriggerEnter у ловушки
    {
        // Stopping flight and re-parenting before deactivation means a reused bolt neither moves
        // nor follows its old parent when it is next loaded.
        tB.FLYING = false;
        tB.transform.SetParent(anchorStatic);
        tB.gameObject.SetActive(false);
        sleepingBolts.Add(tB);
    }

    public void ActivateAllTraps()
    {
        foreach(BoltWheelTrap bwt in boltWheelInGame)
        {
            if(bwt != null)
            {
                AudioRepository.PlaySound("Crossbow");
                bwt.Activate();
            }
        }
    }

    public void Reload(BoltWheelTrap bWt)
    {
        // Takes the first eight sleeping bolts and activates them; with fewer than eight in the
        // pool, sleepingBolts[0] throws. The 80-bolt pool covers ten loaded wheels before any bolt
        // returns.
        bandolier = new List<TrapBolt>();
        for (int i = 0; i < 8; i++)
        {
            bandolier.Add(sleepingBolts[0]);
            sleepingBolts[0].gameObject.SetActive(true);
            sleepingBolts.RemoveAt(0);
        }
        bWt.LoadBolts(bandolier);
    }
}
