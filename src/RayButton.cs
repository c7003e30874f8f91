using UnityEngine;

public class RayButton : MonoBehaviour
{
    [SerializeField]
    private RaysController raysController;
    // Update is called once per frame
    void Update()
    {
        // Space fires the rays on every press.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            raysController.SendRays();
        }
    }
}
