/*
 * Normal wandering state: it hands movement to the behavior tree and clears the fake-death flag.
 * Other states turn the tree off on entry, and this state's Exit turns it off again.
 */
using UnityEngine;

/// <summary>
/// 巡逻状态
/// </summary>
public class PatrolState : AIState
{
    //创建单例
    static PatrolState _instance;
    //向外公开的公共静态属性（单例对象）
    public static PatrolState Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PatrolState();
            }
            return _instance;
        }
        private set { }
    }
    public override void EnterState(AI ai)
    {
        ai.enabled = true;
        ai.behaviorTree.enabled = true;
        ai.GetComponent<GamePlayerRole>().IsDeath = false;
        // Re-enables the NavMeshAgent in case a previous state left it off.
        ai.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
    }
    public override void ExecuteState(AI ai)
    {

        // Turns the tree back on each frame if anything switched it off while patrolling.
        if(!ai.behaviorTree.enabled)
        {
            ai.behaviorTree.enabled = true;
        }
    }
    public override void ExitState(AI ai)
    {
        ai.behaviorTree.enabled = false;
    }
}
