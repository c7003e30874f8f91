using UnityEngine;
using YG;

public class SetController : MonoBehaviour
{
    [SerializeField] private GameObject[] figures;
    [SerializeField] private Alfacontroller[] figuresScripts;

    public void Recolor()
    {
    }

    public void Fade()
    {
    }
}
