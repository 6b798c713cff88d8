/*
 * Behavior Designer condition that succeeds when this object's CurLevel is at least the FoodLevel
 * of the target's parent object. Any other outcome, including a missing GamePlayerRole or target,
 * clears the shared target and fails.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class HigherThanTarget : Conditional
{
    public SharedTransform Target;
    public override TaskStatus OnUpdate()
    {
        if (GetComponent<GamePlayerRole>() == null)
        {
            Target.Value = null;
            return TaskStatus.Failure;
        }

        if (GetComponent<GamePlayerRole>() != null && Target.Value != null)
        {
            //Target.Value.parent.gameObject 吃的食物
            if (GetComponent<GamePlayerRole>().CurLevel >=
                FoodLevel.GetObjectLevel(Target.Value.parent.gameObject))
            {
                return TaskStatus.Success;
            }
        }
        Target.Value = null;
        return TaskStatus.Failure;
    }
}
