/// <summary>
/// 角色类型，普通角色受等级限制
/// </summary>
public enum PlayerType
{
    Normal,
    Monster
}
