/*
 * Same wandering as Patrol, but with no rival handling. It collects the position of each eligible
 * food in view and hands the list to the controller before switching to the eat state. The first
 * frame on which colliders are found ends the patrol, since TargetPosition is zero after each
 * return to patrol.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;


/// <summary>
/// 巡逻
/// </summary>
public class Patrol2 : IAIState
{
    /// <summary>
    /// 食物位置
    /// </summary>
    Collider[] FoodColliders;
    /// <summary>
    /// 威胁玩家 
    /// </summary>
    List<GamePlayerRole> WarningPlayer = new List<GamePlayerRole>();
    /// <summary>
    /// 进食坐标集合，但为规划路线的点递归坐标
    /// </summary>
    List<Vector3> FoodPositions = new List<Vector3>();
    float RandomVectorPatrolTimer;
    bool IsSetedVector = false;

    public override void Enter(AIController ac)
    {
        // Cleared only on Enter, so the list holds what the single scan before the state change
        // collected.
        FoodPositions.Clear();
        RandomVectorPatrolTimer = 0;
        IsSetedVector = false;
    }


    public override void Execute(AIController ac)
    {
        Target(ac);
        FoodColliders = Physics.OverlapSphere(ac.transform.position, ac.m_npc.ViewDistance, 1 << ac.m_npc.objectLayerMask);


        // WarningPlayer is never filled in this class, so food searching always runs.
        if (WarningPlayer.Count == 0)
        {
            GetFoodPosition(ac);
        }
    }
    public override void Exit(AIController ac)
    {
    }

    /// <summary>
    /// 设置移动巡逻范围到导航组件
    /// </summary>
    /// <param name="ai"></param>
    private void Target(AIController ai)
    {
        //设置巡逻目的地
        if (IsSetedVector)
        {
            RandomVectorPatrolTimer += Time.deltaTime;
            if (RandomVectorPatrolTimer >= ai.PratoRandomVectorTimer)
            {
                RandomVectorPatrolTimer = 0;
                IsSetedVector = false;
            }

        }
        else
        {
            Vector3 RandomVector = ai.transform.forward + UnityEngine.Random.insideUnitSphere * ai.m_npc.RandomRate;
            Vector3 SetPosition = ai.transform.position + RandomVector.normalized * ai.m_npc.RandomRate;
            ai.navMeshAgent.destination = SetPosition;
            IsSetedVector = true;
        }
    }

    /// <summary>
    /// 设置进食位置
    /// </summary>
    public void GetFoodPosition(AIController ac)
    {
        if (FoodColliders.Length == 0 || FoodColliders == null)
        {
            return;
        }
        if (FoodColliders.Length > 0)
        {
            foreach (var food in FoodColliders)
            {
                if (ac.LastDontEatPosition == food.transform.position)
                {
                    continue;
                }
                // Only objects with a Phagocytic component at or below this animal's level count
                // as food.
                if (food.GetComponent<Phagocytic>() != null)
                {
                    if (food.GetComponent<Phagocytic>().Level <= ac.m_gamePlayerRole.CurLevel)
                    {
                        FoodPositions.Add(food.transform.position);
                    }
                }
            }
        }
        if (ac.TargetPosition != Vector3.zero)
        {
            return;
        }
        // Hands over the list itself, not a copy; Eat2.Enter copies it into its own array.
        ac.FoodPosiotionList = FoodPositions;
        ac.fsm.ChangeState(ac.eat);
    }
}
