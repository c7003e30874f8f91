/*
 * Stages the two aiming rays above the player along with a launch button. On SendRays it freezes
 * their angles and fires one sphere along each, then returns the turn to the player after 5.5 s.
 */
using UnityEngine;

public class RaysController : MonoBehaviour
{
    private float[] startAngles = new float[2];

    [SerializeField]
    private GameObject raysCarrier;

    [SerializeField]
    private GameObject LaunchRayButton;

    [SerializeField]
    private RayRotation[] rayRotations;

    [SerializeField]
    private RayOfHopeSphere[] rayOfHopeSpheres;

    [SerializeField]
    private GameManager gameManager;

    [SerializeField]
    private Transform playerTransform;

    private Camera cameraMain;

    private RectTransform buttonRectTransform;

    void Start()
    {
        cameraMain = Camera.main;
        buttonRectTransform = LaunchRayButton.GetComponent<RectTransform>();
    }

    public void PrepeareRays()
    {
        AdjustPosition();
        DysplayButton();
        rayRotations[0].DelayedStart();
        rayRotations[1].DelayedStart();
    }

    private void AdjustPosition()
    {
        Vector3 pos = playerTransform.position;
        // The carrier sits one unit above the player and 0.2 units ahead.
        pos.y ++;
        pos.z += 0.2f;
        raysCarrier.transform.position = pos;
        raysCarrier.SetActive(true);
    }

    private void DysplayButton()
    {
        Vector2 pos = cameraMain.WorldToScreenPoint(playerTransform.position);
        pos.y -= 70;
        buttonRectTransform.position = pos;
        LaunchRayButton.SetActive(true);
    }

    public void SendRays()
    {
        LaunchRayButton.SetActive(false);
        // Reading ANGLE also stops each ray's swing.
        startAngles[0] = rayRotations[0].ANGLE;
        startAngles[1] = rayRotations[1].ANGLE;
        // The spheres are moved under this object before raysCarrier is switched off, so switching
        // it off does not take them with it.
        rayOfHopeSpheres[0].transform.SetParent(transform);
        rayOfHopeSpheres[1].transform.SetParent(transform);
        raysCarrier.SetActive(false);

        rayOfHopeSpheres[0].DelayedStart(startAngles[0]);
        rayOfHopeSpheres[1].DelayedStart(startAngles[1]);

        // 5.5 s is half a second after the spheres' 5 s lifetime ends.
        Invoke(nameof(GiveControlToPlayer), 5.5f);
    }

    private void GiveControlToPlayer()
    {
        gameManager.GiveMoveToPlayer();
    }
}
