/*
 * Wanders and looks for food or rivals each frame. Every few seconds it picks a new random
 * destination roughly ahead and scans the view sphere for food colliders. From level 2 it lists
 * visible active rivals and may switch to CatchUp. While no rival is listed, it picks an edible
 * food and switches to Eat.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;


/// <summary>
/// 巡逻
/// </summary>
public class Patrol : IAIState
{


    /// <summary>
    /// 食物位置
    /// </summary>
    Collider[] FoodColliders;

    /// <summary>
    /// 威胁玩家 
    /// </summary>
    List<GamePlayerRole> WarningPlayer = new List<GamePlayerRole>();

    float RandomVectorPatrolTimer;

    /// <summary>
    /// False on Enter, so the first Execute after entering picks a fresh wander destination.
    /// </summary>
    bool IsSetedVector = false;
    public override void Enter(AIController ac)
    {
        RandomVectorPatrolTimer = 0;
        IsSetedVector = false;
    }


    public override void Execute(AIController ac)
    {

        Target(ac);
        // objectLayerMask holds a layer index from NameToLayer, so 1 << index turns it into a
        // single-layer mask.
        FoodColliders = Physics.OverlapSphere(ac.transform.position, ac.m_npc.ViewDistance, 1 << ac.m_npc.objectLayerMask);


        //起到了二维的作用：第一是智商，第二才用等级

        //当自己等级小于或者等于2级的时候开始进食，让玩家有个发育的过程
        if (ac.m_gamePlayerRole.CurLevel >= 2)
        {
            // A switch to catchUp here still lets Execute finish, but WarningPlayer is then
            // non-empty, so the food search below is skipped.
            GetEnemy(ac);
        }
        // WarningPlayer keeps last frame's contents below level 2, so any rival seen then keeps
        // food searching off.
        if (WarningPlayer.Count == 0)
        {
            GetFoodPosition(ac);
        }
    }
    public override void Exit(AIController ac)
    {
        RandomVectorPatrolTimer = 0;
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
            // With RandomRate 20 the random part outweighs the unit forward vector, so the
            // direction is mostly random with a slight forward lean, and the destination is 20
            // units away.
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
        // Food farther than 100 units is never chosen, whatever the view range.
        float MinDistance = 100;
        GameObject targetFood = null;
        int CheckLevelDistance = 100;//取到最小的
        if (FoodColliders.Length == 0 || FoodColliders == null)
        {
            return;
        }
        if (FoodColliders.Length > 0)
        {
            foreach (var food in FoodColliders)
            {
                //如果食物坐标不为上次进食的坐标
                if (ac.LastDontEatPosition == food.transform.position)
                {
                    continue;
                }

                //如果存在则为动物
                if (food.GetComponent<Phagocytic>() != null)
                {
                    
                    if (food.GetComponent<Phagocytic>().Level <= ac.m_gamePlayerRole.CurLevel)
                    {

                        //设定智商，对应不同的寻找食物方式
                        //1等至5等：查找周围物体的距离最近为主
                        if (ac.m_gamePlayerRole.CurLevel <= 5)
                        {
                            float coutDistance = Vector3.Distance(food.transform.position, ac.transform.position);
                            // The >= lets a later food at the same distance replace an earlier
                            // one.
                            if (MinDistance >= coutDistance)
                            {
                                MinDistance = coutDistance;
                                targetFood = food.gameObject;
                            }
                        }
                        //5等一上：查询等级最低为主（暂未开发）
                        else
                        {
                            float coutDistance = ac.m_gamePlayerRole.CurLevel - food.GetComponent<Phagocytic>().Level;//这里的数据是相反的
                            // CheckLevelDistance stays 100, so every eligible food passes this
                            // check and the last one in the collider array is kept.
                            if (CheckLevelDistance >= coutDistance)
                            {
                                coutDistance = CheckLevelDistance;
                                targetFood = food.gameObject;
                            }
                        }
                    }
                }
            }
        }


        //当没有可捕获对象的时候
        if (targetFood == null)
        {
            return;
        }
        //当食物位置不为初始时，跳过否则状态无法改变
        if(ac.TargetPosition != Vector3.zero)
        {
            return;
        }
        //进食

        ac.TargetPosition = targetFood.transform.position;
        // Eat.Enter reads TargetPosition, so it must be set before this change.
        ac.fsm.ChangeState(ac.eat);

    }



    /// <summary>
    /// 获得所有最小范围的NPC(防止在范围内有多个NPC)
    /// </summary>
    private void GetEnemy(AIController ac)
    {


        //初始化敌人List
        WarningPlayer.Clear();

        float distance;
        bool hasStronger = false;
        bool hasWeaker = false;
        // Visibility uses the global ViewDistance, and inactive objects are left out.
        for (int i = 0; i < ac.OtherPlayer.Count; i++)
        {
            distance = Vector3.Distance(ac.OtherPlayer[i].transform.position, ac.transform.position);
            if ( distance <= ac.m_npc.ViewDistance && ac.OtherPlayer[i].gameObject.activeSelf == true)
            {
                WarningPlayer.Add(ac.OtherPlayer[i]);
            }
        }

        if (WarningPlayer.Count == 0)
        {
            return;
        }

        

        //获得敌人
        for (int i = 0; i < WarningPlayer.Count; i++)
        {
            if (WarningPlayer[i].CurLevel > ac.m_gamePlayerRole.CurLevel)
            {
                hasStronger = true;
            }
            if (WarningPlayer[i].CurLevel < ac.m_gamePlayerRole.CurLevel)
            {
                hasWeaker = true;
            }

        }

        // Every branch after IO.None switches to catchUp. Any visible active rival therefore sends
        // a High or Low NPC to CatchUp, which returns to patrol at once when no lower-level rival
        // is in view.
        if (ac.npcIO == IO.None)
        {
            return;
        }
        if (ac.npcIO == IO.High && hasStronger)
        {

            ac.fsm.ChangeState(ac.catchUp);

        }
        else if (ac.npcIO == IO.High && !hasStronger && hasWeaker)
        {
            ac.fsm.ChangeState(ac.catchUp);

        }
        else if (ac.npcIO == IO.Low && hasWeaker)
        {
            ac.fsm.ChangeState(ac.catchUp);

        }
        else
        {
            ac.fsm.ChangeState(ac.catchUp);

        }
    }
}
