using UnityEngine;

/// <summary>
/// Each state gets the controller passed in so one state class can serve any AI.
/// </summary>
public  abstract class IAIState
{
    /// <summary>
    /// 进入
    /// </summary>
    public abstract void Enter(AIController ac);

    /// <summary>
    /// 更新
    /// </summary>
    public abstract void Execute(AIController ac);

    /// <summary>
    /// 退出
    /// </summary>
    public abstract void Exit(AIController ac);
}
