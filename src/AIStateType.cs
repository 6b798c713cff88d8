/// <summary>
/// 行为树判断类型：逃跑或追踪
/// </summary>
public enum AIStateType
{
    Fell,
    Seek
}
