/*
 * Tests a rectangle against the boundary rects of the last-awoken instance. It returns a bit mask
 * of which side midpoints lie inside any of them, and Awake must run first.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LimtWall : MonoBehaviour
{
    static LimtWall _instance;
    public Rect[] rects;

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 碰到了边界
    /// 0 无
    /// 1 左边
    /// 2 右边
    /// 4 上边
    /// 8 下边
    /// </summary>
    public static byte CheckInWall(Rect other)
    {
        byte result = 0;
        foreach (Rect item in _instance.rects)
        {
            result |= RectOverlaps(item, other);
        }
        return result;
    }

    static byte RectOverlaps(Rect rect, Rect other)
    {
        byte result = 0;
        // Example: other spans x 0–4, y 0–2 and a wall covers x ≤ 1, so the left midpoint (0,1) is
        // inside and sets bit 1; allowInverse also matches rects with negative size.
        if (rect.Contains(new Vector2(other.xMin, other.center.y), true))
        {
            result |= 1;
        }
        if (rect.Contains(new Vector2(other.xMax, other.center.y), true))
        {
            result |= 2;
        }
        if (rect.Contains(new Vector2(other.center.x, other.yMin), true))
        {
            result |= 4;
        }
        if (rect.Contains(new Vector2(other.center.x, other.yMax), true))
        {
            result |= 8;
        }
        return result;
    }
}
