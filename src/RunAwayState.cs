/*
 * Flees from the nearest rival for as long as IsFeel stays set, adding to FeelTime, which
 * AI.AIMonitoring compares with RandCD to end the flight. It is also the FSM's global state.
 */
using UnityEngine;

/// <summary>
/// 逃跑状态
/// </summary>
public class RunAwayState : AIState
{
    //创建单例
    static RunAwayState _instance;
    //向外公开的公共静态属性（单例对象）
    public static RunAwayState Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new RunAwayState();
            }
            return _instance;
        }
        private set { }
    }
    public override void EnterState(AI aI)
    {
        aI.FeelTime = 0;
        aI.GetComponent<GamePlayerRole>().IsDeath = false;
        aI.behaviorTree.enabled = false;
        aI.enabled = true;

    }
    public override void ExecuteState(AI aI)
    {
        if (aI.IsFeel)
        {
            aI.FeelTime += Time.deltaTime;
            aI.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;//逃跑方向远离最近目标，逃跑距离为FellDistance
            // Self at (0,0,0), nearest rival at (2,0,0) and FellDistance 6 give a destination of
            // (-6,0,0).
            aI.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(aI.transform.position + (aI.transform.position - aI.MinDistanceTransform.position).normalized * aI.FellDistance);
        }

    }
    public override void ExitState(AI aI)
    {
        aI.FeelTime = 0;
        aI.behaviorTree.enabled = true;
        // Clearing IsFeel blocks the next flight until AI.Update's timer sets it again.
        aI.IsFeel = false;
    }
}
