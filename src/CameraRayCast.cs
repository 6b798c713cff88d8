/*
 * Swaps buildings to a transparent material while they are inside this object's trigger and back
 * to normal when they leave. OnStart, called from CameraFollowing, caches the main camera,
 * computes dir toward playerFBX and routes RTCamera's output to the shared render texture.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 摄像头发射射线检测
/// </summary>
public class CameraRayCast : MonoBehaviour
{
    private Camera _camera = null;
    public Transform playerFBX;
    public Vector3 dir;
    public Camera RTCamera;
    readonly List<BaseBuilding> previous_BBs = new List<BaseBuilding>();
    /// <summary>
    /// 摄像头focus点
    /// </summary>
    public void OnStart()
    {
        _camera = Camera.main;
        RestDir();
        RTCamera.targetTexture = AppManager.MaterialManager.RT;
    }
    private void OnDrawGizmos()
    {
        Debug.DrawRay(transform.position, dir.normalized * 30, Color.red);
    }

    public void RestDir(){
        // dir is left unnormalized and goes stale once the camera moves, so it must be recomputed
        // after an offset change.
        dir = this.playerFBX.position - this.transform.position;
    }
    public void OnUpdate(){}

    private void OnTriggerEnter(Collider other)
    {
        var bb = other.GetComponent<BaseBuilding>();
        if (bb != null)
        {
            bb.SetTranparentMat();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        var bb = other.GetComponent<BaseBuilding>();
        if (bb != null)
        {
            bb.SetNormalMat();
        }
    }
}
