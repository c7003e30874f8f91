/*
 * Tints every listed renderer a grey between white (d = 0) and black (d = 1); Start applies white.
 */
using UnityEngine;

public class PlayerColor : MonoBehaviour
{
    [SerializeField] Renderer[] renderers;
    Color red = Color.red;
    void Start()
    {
        SetColor(0);
    }

    private void ChangeColor()
    {
        foreach (Renderer rendererr in renderers)
            rendererr.material.color = red;
    }

    public void SetColor(float d)
    {
        red = Color.white * (1-d) + Color.black * d;
        ChangeColor();
    }
}
