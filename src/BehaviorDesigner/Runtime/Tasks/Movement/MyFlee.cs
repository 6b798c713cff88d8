/*
 * Behavior Designer action that steers this object's NavMeshAgent away from the shared target.
 * OnStart applies speed and angular speed and enables the agent. Each OnUpdate sets a destination
 * a fixed look-ahead distance from the agent, on the side away from the target. Once the target is
 * farther than fleedDistance, the shared target is cleared and the task succeeds. A missing target
 * fails the task, and OnEnd disables the agent.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.AI;

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    public class MyFlee : Action
    {
        public SharedFloat speed;
        public SharedFloat angularSpeed;
        public SharedFloat fleedDistance = 20;
        public SharedFloat lookAheadDistance = 5;
        public SharedTransform targetTransform;
        
        private NavMeshAgent navMeshAgent;
        public override void OnAwake()
        {
            navMeshAgent = gameObject.GetComponent<NavMeshAgent>();
        }
        
        public override void OnStart()
        {
            navMeshAgent.speed = speed.Value;
            navMeshAgent.angularSpeed = angularSpeed.Value;
            navMeshAgent.enabled = true;
        }
        
        public override TaskStatus OnUpdate()
        {
            if (targetTransform == null || targetTransform.Value == null)
            {
                return TaskStatus.Failure;
            }
            if (Vector3.Distance(targetTransform.Value.position,this.transform.position) > fleedDistance.Value)
            {
                // The target is cleared on success, so a later run of this task fails until
                // something assigns a new one.
                targetTransform.Value = null;
                return TaskStatus.Success;
            }
            
            navMeshAgent.SetDestination(FleePosition());
            return TaskStatus.Running;
        }
        
        public override void OnEnd()
        {
            navMeshAgent.enabled = false;
        }

        private Vector3 FleePosition()
        {
            // Example: with the agent at (0,0,0) and the target at (3,0,4), the direction is
            // (-0.6,0,-0.8); with lookAheadDistance 5 the destination is (-3,0,-4).
            Vector3 fleeDirection = (transform.position - targetTransform.Value.position).normalized;
            Vector3 fleePosition = transform.position + fleeDirection * lookAheadDistance.Value;
            return fleePosition;
        }
        
        public override void OnReset()
        {
            speed = 10;
            angularSpeed = 10;
            fleedDistance = 20;
            lookAheadDistance = 5;
            
        }
    }
}
