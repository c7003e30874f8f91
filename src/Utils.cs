/*
 * Helpers for curved motion. Bezier evaluates a quadratic Bezier curve at u from three control
 * points, for Vector2, Vector3 or float. CreatePointsList builds those three points from a start
 * and an end, with the middle point on or above the midpoint.
 */
using System.Collections.Generic;
using UnityEngine;

public class Utils : MonoBehaviour
{
   public Vector2 Bezier (float u, List<Vector2> points)
    {
        // A single point is returned for any u; otherwise only the first three points are used.
        if (points.Count == 1)
        {
            return points[0];
        }
        // Interpolate each pair, then interpolate the two results. With floats 0, 2, 0 at u = 0.5:
        // point0 = 1, point1 = 1, result 1.
        Vector2 point0 = (1f - u) * points[0] + u * points[1];
        Vector2 point1 = (1f - u) * points[1] + u * points[2];

        return (1 - u) * point0 + u * point1;
    }

    public Vector3 Bezier(float u, List<Vector3> points)
    {
        if (points.Count == 1)
        {
            return points[0];
        }
        Vector3 point0 = (1f - u) * points[0] + u * points[1];
        Vector3 point1 = (1f - u) * points[1] + u * points[2];

        return (1 - u) * point0 + u * point1;
    }

    public float Bezier(float u, List<float> sizes)
    {
        if (sizes.Count == 1)
        {
            return sizes[0];
        }
        float point0 = (1f - u) * sizes[0] + u * sizes[1];
        float point1 = (1f - u) * sizes[1] + u * sizes[2];

        return (1 - u) * point0 + u * point1;
    }

    public List<Vector3> CreatePointsList(Vector3 s, Vector3 f, out float timeToMove, out bool needTrail)
    {
        List<Vector3> points = new List<Vector3>();

        points.Add(s);

        float distance = (f - s).magnitude;
        needTrail = true;

        // Travel time shrinks as distance grows. Distance 3 takes 3/7 ≈ 0.43 with no trail and a
        // midpoint raised by 1.5. Distance 10 takes 10/12 ≈ 0.83 along a straight line.
        if (distance <= 3)
        {
            timeToMove = distance / 7;
            needTrail = false;
        } else if(distance > 3 && distance <= 7)
        {
            timeToMove = distance / 10;
        } else
        {
            timeToMove = distance / 12;
        }

        if(distance > 3)
        {
            points.Add((f + s) / 2);
        } else
        {
            points.Add((f + s) / 2 + new Vector3(0, 1.5f, 0));
        }

        points.Add(f);

        return points;
    }

    public List<Vector3> CreatePointsList(Vector3 s, Vector3 f, bool projectile, out float time)
    {
        List<Vector3> points = new List<Vector3>();

        points.Add(s);

        float distance = (f - s).magnitude;

        // The arc rises with distance: 1 + 0.05 * 20 = 2 units for distance 20. Time is distance /
        // 3.
        points.Add((f + s) / 2 + new Vector3(0, 1 + distance * 0.05f, 0));

        Vector3 endPoint = f;

        points.Add(endPoint);

        time = distance / 3;

        return points;
    }

    public List<Vector3> CreatePointsList(Vector3 s, Vector3 f)
    {
        List<Vector3> points = new List<Vector3>();

        points.Add(s);
        // With the control point at the midpoint, the curve is the straight segment from s to f,
        // covered at constant speed.
        points.Add((s + f) / 2);
        points.Add(f);

        return points;
    }
}
