/*
 * Flees from the nearest rival while the AI counts as dead. Entering sets the role's IsDeath flag,
 * which AI.AIMonitoring reads each second to count down DeathTime and then return to patrol. Every
 * frame the behavior tree is kept off and the NavMeshAgent on.
 */
using UnityEngine;

/// <summary>
/// 死亡（假死亡 IsDeath = true）状态
/// </summary>
public class DeathState : AIState
{
    //创建单例
    static DeathState _instance;
    //对象
    public static DeathState Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DeathState();
            }
            return _instance;
        }
        private set { }
    }
    public override void EnterState(AI ai)
    {
        ai.GetComponent<GamePlayerRole>().IsDeath = true;
        ai.behaviorTree.enabled = false;
    }
    public override void ExecuteState(AI ai)
    {
        if(ai.behaviorTree.enabled == true)
        {
            ai.behaviorTree.enabled = false;
        }
        if(ai.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled == false)
        {
            ai.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
        }

        // Steers FellDistance units directly away from the nearest rival: self at (0,0,0), rival
        // at (2,0,0) and FellDistance 6 give (-6,0,0).
        ai.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(ai.transform.position + (ai.transform.position - ai.MinDistanceTransform.position).normalized * ai.FellDistance);

    }
    public override void ExitState(AI ai)
    {
        ai.behaviorTree.enabled = false;
        ai.enabled = true;
        ai.GetComponent<GamePlayerRole>().IsDeath = false;
    }
}
