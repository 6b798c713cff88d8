/*
 * Runs away from the nearest rival in view. Each frame it picks the nearest rival within the view
 * range, at any level and whether active or not. It sets a destination Speed units directly away
 * and returns to patrol when no rival is in range or the flee time runs out.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 逃跑
/// </summary>
public class Flee : IAIState
{
    /// <summary>
    /// 逃跑的敌人
    /// </summary>
    GamePlayerRole warningEnemy;

    /// <summary>
    /// 逃跑累计时间
    /// </summary>
    private float FleeTimer;

    public override void Enter(AIController ac)
    {
    }

    public override void Execute(AIController ac)
    {
        GetEnemy(ac);
        RunAway(ac, warningEnemy);
    }
    public override void Exit(AIController ac)
    {
        warningEnemy = null;
        FleeTimer = 0;
    }


    /// <summary>
    /// 获得最近的敌人
    /// </summary>
    private void GetEnemy(AIController ac)
    {
        // Starting from the first entry's distance requires OtherPlayer to hold at least one
        // entry; that entry then passes the <= check against itself whenever it is in view.
        float minDistance = Vector3.Distance(ac.OtherPlayer[0].transform.position, ac.transform.position);
        GamePlayerRole warningEnemy = null;
        for (int i = 0; i < ac.OtherPlayer.Count; i++)
        {
            float coutDistance = Vector3.Distance(ac.OtherPlayer[i].transform.position, ac.transform.position);
            if (coutDistance <= ac.m_npc.ViewDistance && coutDistance <= minDistance)
            {
                minDistance = coutDistance;
                warningEnemy = ac.OtherPlayer[i];
            }
        }
        this.warningEnemy = warningEnemy;
    }

    /// <summary>
    /// 逃跑
    /// </summary>
    /// <param name="ac"></param>
    private void RunAway(AIController ac, GamePlayerRole warningEnemy)
    {

        //如果敌人没有就返回巡逻
        if (warningEnemy == null)
        {
            ac.fsm.ChangeState(ac.patrol);
            return;
        }

        //逃跑
        Vector3 fleeVector = warningEnemy.transform.position - ac.transform.position;
        // The * -1 points away from the enemy: with Speed 10 and the enemy at (3,0,0) from self at
        // the origin, the destination is (-10,0,0).
        Vector3 SetPosition = ac.transform.position + fleeVector.normalized * ac.m_npc.Speed * -1;
        ac.navMeshAgent.destination = SetPosition;
        runSafe(ac);
    }

    private void runSafe(AIController ac)
    {
        FleeTimer += Time.deltaTime;
        // With the FleeTimer of 2 set in AIController, fleeing lasts about 2 seconds.
        if (FleeTimer >= ac.m_npc.FleeTimer)
        {
            FleeTimer = 0;
            ac.fsm.ChangeState(ac.patrol);
        }
    }
}
