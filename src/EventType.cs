/// <summary>
/// 游戏事件
/// </summary>
public enum EventType
{
    SingleModeStart,//单机模式开始
    EatChickenModeStart,//吃鸡模式开始
    TimeModeStart,//时间模式开始
    NPCDeath,//NPC死亡
    GameState,//游戏结果 true 胜利 false 失败
    GetNPCAmout//剩余NPC数量
}
/// <summary>
/// 角色事件
/// </summary>
public enum EventKey
{
    LevelUP//升级
}
