/*
 * Behavior Designer condition that picks the nearest collider on objectLayerMask within 20 units
 * that carries no LockTarget. It adds a LockTarget to that collider's object, so later searches by
 * this or other agents skip it, and stores it in nearestTransform. The search runs only when the
 * mask is exactly the single layer named by TargetString. Any other mask, an empty overlap, or a
 * chosen object that is inactive in the hierarchy makes the task fail.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;


public class MyCanSeeGameObject : Conditional
{
    public SharedFloat viewDistance = 20;
    public LayerMask objectLayerMask;
    //附近游戏物体
    public SharedTransform nearestTransform;
    //需要寻找的物体名称
    public SharedString TargetString;
    
    private Collider[] Colliders;
    private float MinDistance;
    private GameObject _signGameObject;

    public override void OnStart()
    {
        MinDistance = 20;
    }

    public override void OnReset()
    {
        viewDistance = 20;
    }

    public override TaskStatus OnUpdate()
    {
        // Forces the view radius to 20 every tick, so the search radius is always 20 whatever was
        // assigned before.
        viewDistance = 20;
        this.Colliders = Physics.OverlapSphere(transform.position, viewDistance.Value, objectLayerMask.value);
        // The nearest distance starts at the squared radius, 400, and the remembered object is
        // cleared, so each tick's search begins afresh.
        MinDistance = viewDistance.Value * viewDistance.Value;
        _signGameObject = null;
        
        if (objectLayerMask.value == 1 << LayerMask.NameToLayer(TargetString.Value))
        {
            if (GetNearTarget() == null)
            {
                return TaskStatus.Failure;
            }
            // The search runs again here; MinDistance and the remembered object are reset once per
            // tick, above, so it returns the object the first search found.
            nearestTransform.Value = GetNearTarget().transform;
            // An inactive pick fails the task, but it stays in nearestTransform and keeps its
            // LockTarget.
            if (nearestTransform.Value.gameObject.activeInHierarchy == false)
            {
                return TaskStatus.Failure;
            }
            
            return TaskStatus.Success;
        }

        return TaskStatus.Failure;
    }

    /// <summary>
    /// 通过自己的位置（NPC）与获取的到的Collider的transform进行距离比较
    /// 返回最小值的GameObject
    /// </summary>
    /// <returns></returns>
    public GameObject GetNearTarget()
    {
        if (Colliders.Length == 0)
        {
            return null;
        }

        if (Colliders.Length > 0)
        {
            foreach (var collider in Colliders)
            {
                // Colliders already locked are skipped. Example: unlocked colliders 3 and 5 units
                // away give 9 and 25, so the nearer one is kept.
                if (collider.GetComponent<LockTarget>() == null)
                {
                    GetMinDistance(collider.transform.position, transform.position, collider.gameObject);
                }
            }

            if (_signGameObject != null)
            {
                if (_signGameObject.GetComponent<LockTarget>() == null)
                {
                    _signGameObject.AddComponent<LockTarget>();
                }

                return _signGameObject;
            }
        }

        return null;
    }

    public void GetMinDistance(Vector3 PointA, Vector3 PointB, GameObject TempGameObject)
    {
        var squareDistance = GetSquareDistance(PointA, PointB);
        // The squared distance is compared with the squared view distance, so anything in view can
        // be chosen.
        if (MinDistance > squareDistance)
        {
            MinDistance = squareDistance;
            if (TempGameObject != null)
            {
                _signGameObject = TempGameObject;
            }
        }
    }

    private float GetSquareDistance(Vector3 a, Vector3 b)
    {
        return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z);
    }
}
