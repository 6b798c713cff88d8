/*
 * Visits a list of food positions in order, waiting EatFoodStayTimer seconds within EatDistance of
 * each one before moving to the next, and returns to patrol after the last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
/// <summary>
/// 进食
/// </summary>
public class Eat2 : IAIState
{
    Vector3[] FoodPositions;

    int FoodIndex;
    float timer;

    float EatFoodStayTimer = 1f;

    public override void Enter(AIController ac)
    {
        FoodPositions = new Vector3[ac.FoodPosiotionList.Count];
        // Copying into an array keeps later changes to the shared list from affecting this visit.
        ac.FoodPosiotionList.CopyTo(0, FoodPositions, 0, ac.FoodPosiotionList.Count );
        FoodIndex = 0;
        timer = 0;
    }


    public override void Execute(AIController ac)
    {
        if (FoodPositions.Length == 0)
        {
            return;
        }
        float dis = Vector3.Distance(ac.transform.position, FoodPositions[FoodIndex]);
        if (dis <= ac.EatDistance)
        {
            if (timer <= EatFoodStayTimer)
            {
                
                timer += Time.deltaTime;
            }
            else
            {
                timer = 0;
                FoodIndex++;

                // With 3 positions, FoodIndex goes 0, 1, 2 and reaches 3 after the third stay,
                // which ends the state.
                if (FoodIndex >= FoodPositions.Length)
                {
                    ac.fsm.ChangeState(ac.patrol);
                }
            }
        }
        else
        {
            // After FoodIndex advances, this branch sends the agent toward the next position on
            // the following frame.
            ac.navMeshAgent.destination = FoodPositions[FoodIndex];
        }
    }

    public override void Exit(AIController ac)
    {
    }
}
