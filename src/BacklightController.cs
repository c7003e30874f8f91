/*
 * Turns on every object in backlights when Activate is called; nothing here turns them off.
 */
using UnityEngine;

public class BacklightController : MonoBehaviour
{
    [SerializeField] private GameObject[] backlights;

    public void Activate()
    {
        for(int i = 0; i < backlights.Length; i++)
        {
            backlights[i].SetActive(true);
        }
    }
}
