/*
 * Waypoint node that lists its successors; RandomNextPoint picks one uniformly, since the integer
 * Random.Range excludes its upper bound, or returns null when there are none.
 */
using UnityEngine;
//树的组件，小车需要遍历每一颗小树，不要孤零零一颗走，所以需要树是面性的，每次行走都不一样，小车其他可以用数组，树要实现面性的数据
[ExecuteInEditMode]//在编辑模式下会永久显示
public class CarMap : MonoBehaviour
{
    public CarMap[] NextPoints;
    public CarMap RandomNextPoint()
    {
        if (NextPoints == null || NextPoints.Length <= 0)
        {
            return null;
        }
        return NextPoints[Random.Range(0, NextPoints.Length)];
    }
}
