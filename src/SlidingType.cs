/// <summary>
/// 滑动方向
/// </summary>
public enum SlidingType
{
    NullSilding,
    LeftSilding,
    RightSilding
}
