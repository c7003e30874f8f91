/*
 * Flies the boss camera from a point above a board cell to a fixed overview along a three-point
 * Bezier path. Set places the camera at the cell, refills the inherited point lists with that
 * start and schedules MoveTo by name one second later. Renaming MoveTo therefore breaks the Invoke
 * call. Update eases the path with animationCurve, snaps to the last point once u passes 1,
 * enables the animator and then deactivates this object.
 */
using UnityEngine;

/// <summary>
/// Скрипт перемещения камеры боссов
/// </summary>
public class CameraMoverBattle : CameraMover
{
    /// <summary>
    /// Аниматор камеры боссов
    /// </summary>
    [SerializeField]
    Animator cameraAnimator;

    public void Set (float line, float row, Transform cTrans, Utils uTs)
    {
        Debug.Log(("строка " + line.ToString() + " столбец " + row.ToString()));
        cameraTransform = cTrans;
        utils = uTs;
        Vector3 startPos = new Vector3(-3 + row * 1.1f, 2.7f, line * 1.1f - 2);
        Vector3 startRot = Vector3.zero;
        cameraTransform.transform.position = startPos;
        cameraTransform.transform.rotation = Quaternion.Euler(startRot);
        positionPoints.Clear ();
        rotationPoints.Clear ();
        positionPoints.Add(startPos);
        rotationPoints.Add (startRot);       
        Invoke("MoveTo", 1);
    }

    void MoveTo()
    {
        positionPoints.Add(new Vector3(1, 10, 8));
        rotationPoints.Add(new Vector3(50, 0, 0));
        positionPoints.Add(new Vector3(1, 6, -6));
        rotationPoints.Add(new Vector3(21.5f, 0, 0));
        startTime = Time.time;
        moving = true;
    }

    private void Update()
    {
        if (!moving) return;
        u = (Time.time - startTime) / timeToOvercome;
        uDerrivated = animationCurve.Evaluate(u);
        cameraTransform.rotation = Quaternion.Euler (utils.Bezier(uDerrivated, rotationPoints));
        cameraTransform.position = utils.Bezier(uDerrivated, positionPoints);
        if(u > 1)
        {
            cameraTransform.SetPositionAndRotation(positionPoints[2], Quaternion.Euler(rotationPoints[2]));
            moving = false;
            cameraAnimator.enabled = true;
            gameObject.SetActive(false);
        }
    }

}
