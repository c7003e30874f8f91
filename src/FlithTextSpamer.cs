/*
 * Keeps a pool of FlithText labels and shows text with them at a fixed start point. DelayedStart
 * must run before DysplayFlithText. It builds the pool only once, so later calls change neither
 * the pool size nor the colour. Labels are taken from the front of the list and returned to its
 * end by MakeSleepFLithText when their timer ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlithTextSpamer : MonoBehaviour
{
    [SerializeField] private GameObject prefabFlithText;
    [SerializeField] private Transform flithTextAnchor;
    [SerializeField] private Color clr;
    [Tooltip("Отвечает за направление силу движения по горизонатли или по вертикали")]
    [SerializeField] private float mainDiretionPower;
    [SerializeField] private Vector2 stPos;
    private List<FlithText> sleepingFlithText;
    private GameObject go;
    private FlithText tFlithText;
    bool poolAlreadyCreated;

    public void DelayedStart(bool hideColor, int howMany)
    {
        if (!poolAlreadyCreated)
        {
            if (hideColor)
            {
                // A fully transparent colour keeps the labels moving but invisible.
                clr = new Color(0, 0, 0, 0);
            }
            sleepingFlithText = new List<FlithText>();
            for (int i = 0; i < howMany; i++)
            {
                go = Instantiate(prefabFlithText);
                go.transform.SetParent(flithTextAnchor);
                go.SetActive(false);
                tFlithText = go.GetComponent<FlithText>();
                tFlithText.DelayedStart(this, clr, mainDiretionPower);
                sleepingFlithText.Add(tFlithText);
            }
            // Prevents a second pool from being built by repeated DelayedStart calls.
            poolAlreadyCreated = true;
        }
    }

    /// <summary>
    /// Needs at least one sleeping label. When every label is in flight, element 0 does not exist
    /// and the call throws.
    /// </summary>
    public void DysplayFlithText(string txt)
    {
        sleepingFlithText[0].gameObject.SetActive(true);
        sleepingFlithText[0].Restart(txt, stPos);
        sleepingFlithText.RemoveAt(0);
    }

    public void MakeSleepFLithText(FlithText fText)
    {
        sleepingFlithText.Add(fText);
    }
}
