/*
 * Chases the nearest rival chosen by AI.AIMonitoring. It turns the behavior tree off while chasing
 * and back on when it exits.
 */
using UnityEngine;

/// <summary>
/// 获得食物状态
/// </summary>
public class KillEnmyState : AIState
{
    //创建单例
    static KillEnmyState _instance;
    //向外公开的公共静态属性（单例对象）
    public static KillEnmyState Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new KillEnmyState();
            }
            return _instance;
        }
        private set { }
    }


    public override void EnterState(AI aI)
    {
        aI.SeekTime = 0;
        aI.GetComponent<GamePlayerRole>().IsDeath = false;
        aI.enabled = true;
        //关闭行为树
        aI.behaviorTree.enabled = false;
    }
    public override void ExecuteState(AI aI)
    {
        //将NPC导航组件的目标点设置为最近的玩家或NPC
        if (!aI.MinDistanceTransform.GetComponent<GamePlayerRole>().IsDeath && aI.IsSeek)
        {
            // SeekTime grows only while the target lives and IsSeek is set; AIMonitoring ends the
            // chase once it exceeds RandCD.
            aI.SeekTime += Time.deltaTime;
            aI.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            aI.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(aI.MinDistanceTransform.position);
        }
    }

    public override void ExitState(AI aI)
    {
        aI.behaviorTree.enabled = true;
        aI.SeekTime = 0;
        // Clearing IsSeek blocks the next chase until AI.Update's timer sets it again.
        aI.IsSeek = false;

    }
}
