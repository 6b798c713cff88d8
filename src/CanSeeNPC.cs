using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using DG.Tweening;
using UnityEngine;

public class CanSeeNPC : Conditional
{
    public SharedFloat viewDistance;
    public LayerMask objectLayerMask;
    public SharedTransform TagertNPC;
    
    private List<Collider> Colliders;
    private GameObject _signGameObject;
    private GameObject TempGameObject;
    private float MinDistance;

    public override TaskStatus OnUpdate()
    {
        // The query is rebuilt on every tick, covering everything within viewDistance on the given
        // layers.
        Colliders = Physics.OverlapSphere(this.transform.position, viewDistance.Value, objectLayerMask.value).ToList();
        // Removes this NPC's own trigger collider so that it is not picked as its own target.
        Colliders.Remove(transform.Find("NPC/FBX/EnterTrigger").GetComponent<Collider>());
        if (GetNearTarget() != null)
        {
            // GetNearTarget runs twice here; each call starts its search afresh.
            TagertNPC.Value = GetNearTarget().transform;
        }

        // A target found on an earlier tick keeps this conditional succeeding even when nothing is
        // in range now.
        if (TagertNPC.Value != null)
        {
            return TaskStatus.Success;
        }
        return TaskStatus.Failure;
        
    }
    
    private GameObject GetNearTarget()
    {
        MinDistance = float.MaxValue;
        TempGameObject = null;
        foreach (var collider in Colliders)
        {
            // A collider replaces TempGameObject only when it is nearer than every one before it.
            TempGameObject = GetMinDistance(this.transform, collider.transform, collider.gameObject) ?? TempGameObject;
        }
        return TempGameObject;
    }

    public GameObject GetMinDistance(Transform PointA, Transform PointB, GameObject TempGameObject)
    {
        var squareDistance = GetSquareDistance(PointA.position, PointB.position);
        // MinDistance is reset by GetNearTarget, so a squared distance has to be below the nearest so
        // far to count.
        if (MinDistance > squareDistance)
        {
            MinDistance = squareDistance;
            if (TempGameObject != null)
            {
                return TempGameObject;
            }
        }
        return null;
    }
    
    private float GetSquareDistance(Vector3 a, Vector3 b)
    {
        return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z);
    }
}
