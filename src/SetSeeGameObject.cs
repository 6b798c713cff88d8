using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using UnityEngine;

public class SetSeeGameObject : Action
{
    public BehaviorDesigner.Runtime.Tasks.Movement.CanSeeObject canSee;
    public SharedTransform g_GameObject;
    public SharedVector3 G_vector3;
    // Use this for initialization
    public override void OnStart()
    {
        
    }
	
    // Update is called once per frame
    public override TaskStatus OnUpdate()
    {
        if (canSee.objectInSight != null)
        {
            // This assigns the shared variable references themselves, not their values, so it
            // changes which variable this task points to.
            g_GameObject = canSee.objectInSight;
            G_vector3 = canSee.offset;
            Debug.Log(g_GameObject.GetValue());
        }
        return TaskStatus.Success;
    }
}
