using UnityEngine;

/// <summary>
/// 全局常量
/// </summary>
public class AppConst
{
    /// <summary>
    /// 可吞噬物体的类型
    /// </summary>
    public enum PhagocyticType
    {
        Building,
        House,
        Prop,
        Tree,
        Flower,
        Fence,
        People,
        ParkingCar,
        DrivingCar
    }

    /// <summary>
    /// 层级，名称与工程的 Layer 设置一致（NPC 用 "Water" 查找地面上的食物）
    /// </summary>
    public class Layer
    {
        public static readonly int PanleLayer = LayerMask.NameToLayer("Water");
        public static readonly int HouseBuildingLayer = LayerMask.NameToLayer("Building");
        public static readonly int DrivingCarLayer = LayerMask.NameToLayer("DrivingCar");
        public static readonly int FallLayer = LayerMask.NameToLayer("Fall");
    }

    /// <summary>
    /// 屏幕宽高比
    /// </summary>
    public static float AspectRatio
    {
        get
        {
            return (float)Screen.width / Screen.height;
        }
    }

    /// <summary>
    /// 游戏进行状态
    /// </summary>
    public enum GameState
    {
        Playing,
        GameOver
    }
}
