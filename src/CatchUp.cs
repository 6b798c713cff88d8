/*
 * Chases the nearest lower-level rival. Each frame it picks the nearest active rival below this
 * animal's level within the view range. It then sets a destination toward that rival and counts
 * the time spent chasing. It returns to patrol when no such rival is found or the chase time runs
 * out.
 */
using UnityEngine;

/// <summary>
/// 追赶
/// </summary>
public class CatchUp : IAIState
{

    /// <summary>
    /// 追赶敌人
    /// </summary>
    GamePlayerRole CatchupEnemy;
    /// <summary>
    /// 追赶累计时间
    /// </summary>
    private float catchTimer;

    //上一个在逃跑的玩家
    GamePlayerRole lastGamePlayerRole;


    public override void Enter(AIController ac)
    {
    }

    public override void Execute(AIController ac)
    {
        GetEnemy(ac);
        catchUp(ac, CatchupEnemy);
    }

    public override void Exit(AIController ac)
    {
        CatchupEnemy = null;
        catchTimer = 0;
    }


    /// <summary>
    /// 获得最近的敌人
    /// </summary>
    private void GetEnemy(AIController ac)
    {
        // Starts above any distance, so the nearest rival that passes every check wins.
        float minDistance = float.MaxValue;
        // The <= lets a later rival at the same distance replace an earlier one.
        GamePlayerRole warningEnemy = null;
        for (int i = 0; i < ac.OtherPlayer.Count; i++)
        {
            float coutDistance = Vector3.Distance(ac.OtherPlayer[i].transform.position, ac.transform.position);
            // ViewDistance comes from the global config for the player's current level, not this
            // animal's level.
            if (coutDistance <= ac.m_npc.ViewDistance
                && coutDistance <= minDistance
                && ac.OtherPlayer[i].gameObject.activeSelf
                && ac.OtherPlayer[i].CurLevel < ac.m_gamePlayerRole.CurLevel)
            {
                minDistance = coutDistance;
                warningEnemy = ac.OtherPlayer[i];
            }
        }
        CatchupEnemy = warningEnemy;
    }


    /// <summary>
    /// 追赶动物敌人
    /// </summary>
    private void catchUp(AIController ac, GamePlayerRole catchupEnemy)
    {

        //如果敌人没有就返回巡逻
        if (catchupEnemy == null || catchupEnemy == lastGamePlayerRole || catchupEnemy.gameObject.activeSelf == false)
        {
            // Any of these conditions ends the chase at once; ChangeState then runs Exit, which
            // clears the target and the timer.
            ac.fsm.ChangeState(ac.patrol);
            return;
        }

        //追赶
        Vector3 fleeVector = catchupEnemy.transform.position - ac.transform.position;
        // The destination is Speed units along the line to the enemy: with Speed 10 and the enemy
        // 3 units ahead, it lands 10 units ahead, past the enemy.
        Vector3 SetPosition = ac.transform.position + fleeVector.normalized * ac.m_npc.Speed;
        ac.navMeshAgent.destination = SetPosition;
        runSafe(ac);
    }

    private void runSafe(AIController ac)
    {
        catchTimer += Time.deltaTime;
        // With the CatchUpTimer of 2 set in AIController, a chase lasts about 2 seconds before
        // patrol resumes.
        if (catchTimer >= ac.m_npc.CatchUpTimer)
        {
            catchTimer = 0;
            lastGamePlayerRole = null;
            ac.fsm.ChangeState(ac.patrol);
        }
    }

}
