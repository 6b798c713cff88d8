/*
 * Walks to the food target chosen by Patrol and returns to patrol on arrival or after about 4
 * seconds. When the state gives up, it records the target in LastDontEatPosition so that Patrol
 * skips that food next time.
 */
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 进食
/// </summary>
public class Eat : IAIState
{
    /// <summary>
    /// 记录是否到达目的地
    /// </summary>
    int ArrivedCount;


    /// <summary>
    /// 进食滞留时间
    /// </summary>
    float EatPositionStayTimer;


    public override void Enter(AIController ac)
    {
        ac.navMeshAgent.destination = ac.TargetPosition;
    }


    public override void Execute(AIController ac)
    {
        if (ac.TargetPosition != Vector3.zero)
        {
            if (ac.TargetPosition != ac.LastDontEatPosition)
            {
                float dis = Vector3.Distance(ac.transform.position, ac.TargetPosition);
                if (dis <= ac.EatDistance)
                {
                    // Exit does not reset ArrivedCount, so it counts arrivals across visits to
                    // this state.
                    ArrivedCount++;
                    ac.fsm.ChangeState(ac.patrol);
                }
            }
        }

        if (ArrivedCount >= 3)
        {
            ArrivedCount = 0;
            ac.LastDontEatPosition = ac.TargetPosition;
            ac.fsm.ChangeState(ac.patrol);
        }

        // This timer runs on every frame in the state, whether or not the target is reached; after
        // more than 4 seconds the target is marked as skipped.
        if (EatPositionStayTimer <= 4)
        {
            EatPositionStayTimer += Time.deltaTime;
        }
        else{
            EatPositionStayTimer = 0;
            ac.LastDontEatPosition = ac.TargetPosition;
            ac.fsm.ChangeState(ac.patrol);
        }
    }

    public override void Exit(AIController ac)
    {
        EatPositionStayTimer = 0;
    }
}
