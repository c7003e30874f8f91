/*
 * Runs a trap that holds eight bolts on two wheels and fires them all at an anchor. It then asks
 * its spawner for a reload six seconds later. PrimarySet must run before LoadBolts, because
 * loading places each bolt by the stored local position and rotation arrays.
 */
using UnityEngine;

public class BoltWheelTrap : MonoBehaviour
{
    private TrapBolt[] trapBolts;
    private Transform anchor;
    private TrapBoltSpamer trapBoltSpamer;

    private bool ready;
    [SerializeField] private Transform[] wheels;
    private Vector3[] basicLocalPositions;
    private Vector3[] basicLocalRotations;

    public void PrimarySet(Transform anch, TrapBoltSpamer tBs, Vector3[] bLocPosition, Vector3[] bLocRotation)
    {
        anchor = anch;
        trapBoltSpamer = tBs;
        basicLocalPositions = bLocPosition;
        basicLocalRotations = bLocRotation;
    }
    /// <summary>
    /// Takes the first eight provided bolts: bolts 0 to 3 go on wheels[0] and bolts 4 to 7 on
    /// wheels[1]. The list and both arrays need at least eight entries.
    /// </summary>
    public void LoadBolts(System.Collections.Generic.List<TrapBolt> prowidedBolts)
    {
        trapBolts = new TrapBolt[8];
        for (int i = 0; i < 4; i++)
        {
            trapBolts[i] = prowidedBolts[i];
            trapBolts[i].transform.SetParent(wheels[0]);
            trapBolts[i].transform.localPosition = basicLocalPositions[i];
            trapBolts[i].transform.localRotation = Quaternion.Euler(basicLocalRotations[i]);
        }
        for (int i = 4; i < 8; i++)
        {
            trapBolts[i] = prowidedBolts[i];
            trapBolts[i].transform.SetParent(wheels[1]);
            trapBolts[i].transform.localPosition = basicLocalPositions[i];
            trapBolts[i].transform.localRotation = Quaternion.Euler(basicLocalRotations[i]);
        }
        ready = true;
    }

    public void AskForReload()
    {
        trapBoltSpamer.Reload(this);
    }

    /// <summary>
    /// Firing clears trapBolts, so OnDestroy only puts to sleep bolts that are still loaded and not
    /// those already sent. Invoke finds AskForReload by name, so renaming that method stops the
    /// reload.
    /// </summary>
    public void Activate()
    {
        if (ready)
        {
            foreach (var item in trapBolts)
            {
                item.SendBolt(anchor);
            }
            ready = false;
            trapBolts = null;
            Invoke("AskForReload", 6f);
        }
        else
        {
            Debug.Log("не заряжено");
        }

    }
    private void OnDestroy()
    {
        if (trapBolts != null)
        {
            foreach (var item in trapBolts)
            {
                item.Sleep();
            }
        }
    }
}
