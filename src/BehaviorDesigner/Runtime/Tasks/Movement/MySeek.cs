/*
 * Behavior Designer action that drives this object's NavMeshAgent toward the shared target's
 * current position. Speed is reapplied every tick, so a changed shared speed takes effect while
 * the task runs. The task succeeds and clears the target once it is within arriveDistance. It also
 * succeeds, without clearing the target, when the target's object is inactive in the hierarchy. It
 * fails when there is no target, otherwise it keeps running, and OnEnd disables the agent.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.AI;
namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    public class MySeek : Action
    {
        public SharedFloat speed;
        public SharedFloat angularSpeed;
        public SharedFloat arriveDistance = 0.5f;
        private float InvalidTime = 4;
        private float IntervalTime = 2;
        private float UseTime;
        public GameObject LastGameObject;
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
            navMeshAgent.speed = speed.Value;
            if (targetTransform.Value != null)
            {
                // The destination is reset every tick so the agent follows a moving target.
                navMeshAgent.SetDestination(targetTransform.Value.position);
                // The squared distance is compared with arriveDistance squared.
                if (GetSquareDistance (this.targetTransform.Value.position, transform.position) < arriveDistance.Value * arriveDistance.Value)
                {
                    // Example: with arriveDistance 0.5 the limit is 0.25, so a target 0.4 away
                    // (0.16 squared) counts as reached.
                    targetTransform.Value = null;
                    return TaskStatus.Success;
                }
            }

            if (targetTransform.Value == null)
            {
                return TaskStatus.Failure;
            }


            // This is checked only after the arrival test, so an inactive target that is close
            // enough is still cleared as reached; both cases succeed.
            if (targetTransform.Value.gameObject.activeInHierarchy == false)
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Running;
        }
        
        private float GetSquareDistance(Vector3 a, Vector3 b)
        {
            return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z);
        }
        
        public override void OnEnd()
        {
            navMeshAgent.enabled = false;
        }
        
        public override void OnReset()
        {
            arriveDistance = 0.1f;
        }
        
    }
}
