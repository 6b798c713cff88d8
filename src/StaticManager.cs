using UnityEngine;

/// <summary>
/// Unity serializes enums as ints, so reordering changes the modes stored in scenes and prefabs.
/// </summary>
public enum GameType
{
    SingleModel,//单机模式
    EatChickenModel,//吃鸡模式
    TimeModel//时间竞速模式
}
/// <summary>
/// 静态管理类
/// </summary>
public class StaticManager
{
    //游戏模式
    public static GameType gameType;
    //玩家名称
    public static string name;
    //图片
    public static Sprite sprite = null;
    //单机模式下的积分
    public static float SingleScore = 0;
    //吃鸡模式下击杀玩家的名称
    public static string NameOfKillPlayer = null;
    public static float testvalue = 0;
}
