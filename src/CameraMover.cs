/*
 * Moves the camera between the citadel's overview pose and a close-up of one temple, and toggles
 * that temple's info panel and extra decor along the way. MoveTo builds three control points for
 * position and three for Euler rotation: the current pose, a per-temple middle point, and either
 * the temple close-up or the base pose. Update then feeds an eased parameter into utils.Bezier
 * each frame. When the move ends it snaps to the last point and deactivates its own GameObject, so
 * callers must reactivate it before every MoveTo. currentTempleIndex is stored when opening and
 * reused when closing and by the Invoke callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraMover : MonoBehaviour
{
    [SerializeField] protected Transform cameraTransform;
    [SerializeField] protected Utils utils;
    [Tooltip("Указать сссылку на панель с подробностями Постройки")]
    [SerializeField] private GameObject infoPanel;
    [SerializeField] protected AnimationCurve animationCurve;
    protected float startTime;
    protected float u;
    protected float uDerrivated;
    protected bool moving;
    private bool enlarge;
    /// <summary>
    /// Base pose that every closing move ends on.
    /// </summary>
    private Vector3 basicPosition = new Vector3(17.9f, 3.8f, 4.5f);
    private Vector3 basicRotation = new Vector3(24.3f, 253.5f, 0);
    protected List<Vector3> positionPoints = new List<Vector3>();
    protected List<Vector3> rotationPoints = new List<Vector3>();
    [SerializeField] protected float timeToOvercome = 1.5f;
    private int currentTempleIndex;

    /// <summary>
    /// Close-up poses indexed by temple index; with 13 entries, valid indices are 0 to 12.
    /// </summary>
    private Vector3[] secondaryCameraPositions = new Vector3[] { new Vector3(-2.9f, 2.6f, 8.3f), new Vector3(8.5f, 3f, 1.2f), new Vector3(-2.85f, 4.5f, -13.6f), new Vector3(13.2f, 1.4f, 6.75f), new Vector3(7.65f, 2.6f, -6f), new Vector3(-2.4f, 2f, 11f), new Vector3(12.4f, 1, -1.4f), new Vector3(4.92f, 1.2f, 4.9f), new Vector3(6.25f, 2.25f, 10.25f), new Vector3(13.6f, 1.55f, 2f), new Vector3(10f, 2.8f, -6f), new Vector3(10f, 2.8f, -6f), new Vector3(-7.25f, 4.1f, 2.34f) };
    private Vector3[] secondaryCameraRotations = new Vector3[] { new Vector3(21.2f, 248f, 0f), new Vector3(25.5f, 231f, 0f), new Vector3(30.6f, 246f, 0f), new Vector3(11.7f, 267f, 0f), new Vector3(41.5f, 97, 0f), new Vector3(19.5f, 267f, 0f), new Vector3(13f, 132f, 0f), new Vector3(2.4f, 254f, 0f), new Vector3(18.8f, 266f, 0f), new Vector3(18.9f, 277f, 0f), new Vector3(24.6f, 206.5f, 0f), new Vector3(18.9f, 277f, 0f), new Vector3(23f, 224f, 0f)};
    /// <summary>
    /// Middle control points per temple, used both when opening and when closing, so the return
    /// path bends through the same point.
    /// </summary>
    private Vector3[] middleCameraPositions = new Vector3[] { new Vector3(1.25f, 6.45f, -12.25f), new Vector3(1.2f, 4.9f, -15.3f), new Vector3(8.4f, 5.3f, 0), new Vector3(8.4f, 5.3f, 0), new Vector3(2f, 8.7f, -12.5f), new Vector3(1.25f, 6.45f, -12.25f), new Vector3(8.4f, 5.3f, 0), new Vector3(1.2f, 4.9f, -15.3f), new Vector3(1.2f, 4.9f, -15.3f), new Vector3(8.4f, 5.3f, 0), new Vector3(-16f, 4.9f, 0), new Vector3(-16f, 4.9f, 0), new Vector3(-7.6f, 1.6f, -4) };
    private Vector3[] middleCameraRotations = new Vector3[] { new Vector3(37.8f, 180.5f, 0f), new Vector3(-40f, 205f, 0f), new Vector3(50.4f, 268f, 0f), new Vector3(50.4f, 268f, 0f), new Vector3(41f, 238f, 0f), new Vector3(37.8f, 180.5f, 0), new Vector3(50.4f, 268f, 0), new Vector3(-40f, 205f, 0), new Vector3(-40f, 205f, 0), new Vector3(50.4f, 268f, 0), new Vector3(30f, 311f, 0), new Vector3(30f, 311f, 0), new Vector3(-9f, 164f, 0f) }; 

    public bool MOVING { get => moving; }

    public void MoveTo(int openedTempleIndex)
    {
        positionPoints.Clear();
        rotationPoints.Clear();
        positionPoints.Add(cameraTransform.position);
        rotationPoints.Add(cameraTransform.rotation.eulerAngles);
        if (openedTempleIndex == -1) //заначит уже открывали панель и надо произвести движение камеры в обратную сторону
        {
            // currentTempleIndex still holds the temple opened last, so closing passes back
            // through that temple's middle point.
            positionPoints.Add(middleCameraPositions[currentTempleIndex]);
            rotationPoints.Add(middleCameraRotations[currentTempleIndex]);
            positionPoints.Add(basicPosition);
            rotationPoints.Add(basicRotation);
            infoPanel.SetActive(false);
            enlarge = false;
            // Hides the temple decor after a third of the travel time, 0.5 s with the default 1.5
            // s.
            Invoke("TurnOffAuxilaty", timeToOvercome / 3f);
        }
        else //заначит открываем панель, добавить две ключевых точки
        {
            // Stored so a later MoveTo(-1) and the Invoke callbacks act on this temple.
            currentTempleIndex = openedTempleIndex;
            positionPoints.Add(middleCameraPositions[currentTempleIndex]);
            rotationPoints.Add(middleCameraRotations[currentTempleIndex]);
            positionPoints.Add(secondaryCameraPositions[openedTempleIndex]);
            rotationPoints.Add(secondaryCameraRotations[openedTempleIndex]);
            enlarge = true;
            // Shows the decor halfway through the move, 0.75 s with the default duration.
            Invoke("TurnOnAuxilary", timeToOvercome / 2f);
        }
        startTime = Time.time;
        moving = true;
    }

    private void Update()
    {
        if (!moving) { return; }
        // Normalized time; for example, 0.75 s elapsed of 1.5 s gives u = 0.5, and u exceeds 1 on
        // the final frame.
        u = (Time.time - startTime) / timeToOvercome;
        uDerrivated = animationCurve.Evaluate(u);
        // Rotation is interpolated as raw Euler angles component by component, then converted to a
        // quaternion.
        cameraTransform.SetPositionAndRotation(utils.Bezier(uDerrivated, positionPoints), Quaternion.Euler(utils.Bezier(uDerrivated, rotationPoints)));
        if (u > 1)
        {
            // Snaps exactly onto the final control point, whatever the curve returns past 1; index
            // 2 relies on MoveTo adding exactly three points.
            cameraTransform.SetPositionAndRotation(positionPoints[2], Quaternion.Euler(rotationPoints[2]));
            moving = false;
            if (enlarge)
            { 
                infoPanel.SetActive(true);
            }
            // Deactivating stops Update from running until the next activation.
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Indexed by the same temple index as the camera pose arrays.
    /// </summary>
    [SerializeField] private GameObject[] auxilaryDecorCarriers;
    private void TurnOnAuxilary()
    {
        auxilaryDecorCarriers[currentTempleIndex].SetActive(true);
    }
    private void TurnOffAuxilaty()
    {
        auxilaryDecorCarriers[currentTempleIndex].SetActive(false);
    }
}
