using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Movement;
using UnityEngine;

public class SetSeeGameObject : Action
{
    public CanSeeObject canSee;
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
            // Writes the values into this task's shared variables, so the tasks sharing them see the
            // seen object and offset.
            g_GameObject.Value = canSee.objectInSight.Value;
            G_vector3.Value = canSee.offset.Value;
            Debug.Log(g_GameObject.GetValue());
        }
        return TaskStatus.Success;
    }
}
