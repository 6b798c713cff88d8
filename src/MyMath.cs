/*
 * Squared distance between two points, enough for comparing distances without a square root.
 */
using UnityEngine;

public class MyMath
{
    public static float GetDistanceSquare(Vector3 a, Vector3 b)
    {
        return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z);
    }
}
