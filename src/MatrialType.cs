/// <summary>
/// 材质变体类型
/// </summary>
public enum MatrialType
{
    Transparent,//透明建筑
    OverHole//洞上方
}
