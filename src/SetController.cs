/*
 * Forwards Recolor and Fade to every Alfacontroller in the serialized array, so a whole set of
 * figures fades together.
 */
using UnityEngine;

public class SetController : MonoBehaviour
{
    [SerializeField] private GameObject[] figures;
    [SerializeField] private Alfacontroller[] figuresScripts;

    public void Recolor()
    {
        foreach (Alfacontroller aC in figuresScripts) aC.Recolor();
    }

    public void Fade()
    {
        foreach (Alfacontroller aC in figuresScripts) aC.Fade();
    }
}
