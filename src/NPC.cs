using UnityEngine;

/// <summary>
/// Tuning values for one AI, set through the constructor in the order of its parameters.
/// </summary>
public class NPC
{
    /// <summary>
    /// 巡逻速度
    /// </summary>
    public float Speed;
    /// <summary>
    /// 巡逻随机距离
    /// </summary>
    public float RandomRate;
    /// <summary>
    /// 静止时间
    /// </summary>
    public float MaxStayTime;
    /// <summary>
    /// 最小静止时间
    /// </summary>
    public float MinStayTime;

    /// <summary>
    /// 碰撞到物体的被Layerer层数
    /// </summary>
    public LayerMask objectLayerMask = LayerMask.NameToLayer("Water");
    public LayerMask enemyLayerMask = LayerMask.NameToLayer("Player16");

    /// <summary>
    /// 当大于此距离则立即进行跑路的目的地
    /// </summary>
    public float WarningDistance;
    /// <summary>
    /// 当低于此距离则立即进行跑路的目的地
    /// </summary>
    public float DieDistance;

    /// <summary>
    /// 逃跑之后，立即恢复巡逻时间
    /// </summary>
    public float DieTimer;
    /// <summary>
    /// 追击敌人的时间
    /// </summary>
    public float CatchUpTimer;
    /// <summary>
    /// 逃跑时间
    /// </summary>
    public float FleeTimer;
    public NPC(  float speed, float randomRate, float maxStayTime, float minStayTime,  float warningDistance, float dieDistance, float dieTimer, float catchUpTimer, float fleeTimer)
    {
        Speed = speed;
        RandomRate = randomRate;
        MaxStayTime = maxStayTime;
        MinStayTime = minStayTime;
        WarningDistance = warningDistance;
        DieDistance = dieDistance;
        DieTimer = dieTimer;
        CatchUpTimer = catchUpTimer;
        FleeTimer = fleeTimer;
    }

    /// <summary>
    /// 可视最小范围(从全局配置获取)
    /// </summary>
    public float ViewDistance
    {
        // Read live each time from the player's current level, so every AI's view range changes as
        // the player levels up.
        get 
        {
            return ConfigureInfo.GetInstance().GetCurrentView(GameControl.Instance.model.Player.CurLevel);
        }
    }

}






public enum IO
{
    High,
    Low,
    None
}
