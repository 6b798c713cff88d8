using System.Collections.Generic;
using UnityEngine;

//小车一定能扫到房屋，但不一定知道财宝所在位置，所以要写个计算，找哪个最近
//将能扫到的房屋转入Calculation，让他计算距离
public class Calculation
{

    private Calculation() { }
    /// <summary>
    /// 求距离 
    /// </summary>
    /// <param name="CanSeeList"></param>
    /// <param name="Target"></param>
    /// <returns></returns>
    public static GameObject GetMinDistanceObject(List<GameObject> CanSeeList, Vector3 Target)
    {
        // An empty list gives null.
        float MinDistanceSquare = Mathf.Infinity;//最短距离默认为无限大
        GameObject MinDistanceGameObject = null;
        foreach (GameObject Buildings in CanSeeList)
        {
            if (MinDistanceSquare > GetSquareDistance(Buildings.transform.position, Target))
            {
                MinDistanceSquare = GetSquareDistance(Buildings.transform.position, Target);
                MinDistanceGameObject = Buildings;
            }
        }
        return MinDistanceGameObject;
    }
    /// <summary>
    /// 求平方和以便判断距离
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static float GetSquareDistance(Vector3 a, Vector3 b)
    {
        // Squared distance avoids a square root. Comparing squares keeps the same ordering.
        return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z);
    }


}
