/*
 * Behavior Designer action that succeeds when the shared transform holds a value and fails when it
 * is null, leaving it unchanged.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class IsHaveTargert : Action
{
    public SharedTransform sharedTransform;
    public override void OnStart()
    {
    }

    public override TaskStatus OnUpdate()
    {
        if (sharedTransform.Value == null)
        {
            return TaskStatus.Failure;
        }

        return TaskStatus.Success;
    }

}
