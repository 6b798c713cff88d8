/*
 * Drives a pooled car along CarMap waypoints. Start collects the waypoints inside a forward cone
 * of AngleView degrees, removes the Car component if none is seen, and targets the nearest one.
 * Each Update turns toward the target and moves; on arrival the car either returns to the pool at
 * one of the first two DestroyCar points or picks a random successor waypoint. A coroutine casts a
 * 15-unit ray ahead and pools this car when it sees another Car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//小车
public class Car : MonoBehaviour
{
    /// <summary>
    /// About one frame at 60 fps, so the forward ray is checked almost every frame.
    /// </summary>
    private const float Seconds = 0.016f;
    public float AngleView;//小车扇形视野角度
    public float Speed = 2;//小车速度
    //小车会扫到房屋，所以需要对小车数组进行计算距离最近的房屋
    private float MinDistanceSquare = Mathf.Infinity;//最短距离默认为无限大
    private GameObject MinDistanceGameObject;//获取距离最短的房屋
    public DestroyCar[] DestroyPoint;//获取脚本DestroyCar

    private List<GameObject> CanSeeList;//万一小车扫到的视野中没有房屋
    private CarMap[] carMap;//获取小车可以行走的点数组
    public bool IsMove=true;//能否行走
    private int curFlog = 0;
    /// <summary>
    /// 开始时所需要的数据
    /// </summary>
    void DataInit()
    {
        DestroyPoint = GameObject.FindObjectsOfType<DestroyCar>();
        CanSeeList = new List<GameObject>();
        carMap = GameObject.FindObjectsOfType<CarMap>();
        CanSeeInit();
        if (CanSeeList.Count == 0)
        {
            // Destroy only removes this component, and only at the end of the frame; Start still
            // finishes, but with nothing seen the target stays null, so Update never moves the
            // car.
            Destroy(this);
        }
    }
    void CanSeeInit()
    {
        foreach (CarMap need in carMap)
        {
            if (IsCanSee(need.transform.position) == true)
            {
                CanSeeList.Add(need.gameObject);
            }
        }
    }
    GameObject GetMinDistanceObject()
    {
        foreach (GameObject Buildings in CanSeeList)
        {
            // Squared distances are compared to avoid square roots; MinDistanceSquare starts at
            // infinity, so the first seen waypoint always becomes the target.
            if (MinDistanceSquare > GetSquareDistance(Buildings.transform.position, this.transform.position))
            {
                MinDistanceSquare = GetSquareDistance(Buildings.transform.position, this.transform.position);
                MinDistanceGameObject = Buildings;
            }
        }

        return MinDistanceGameObject;
    }

    
    void Start()
    {
        DataInit();
        GetMinDistanceObject();
        StartCoroutine(SafeDriving());
    }

    void Update()
    {
        if (IsMove && MinDistanceGameObject != null)
        {
            Move();
        }
    }
    public IEnumerator SafeDriving()
    {
        while (true)
        {
            yield return new WaitForSeconds(Seconds);
            RaycastHit hit;
            // The ray starts 1.3 units above the pivot, so it hits car bodies rather than the
            // ground.
            Physics.Raycast(transform.position + new Vector3(0f, 1.3f, 0f), transform.forward, out hit, 15f);
            if (hit.collider != null && hit.collider.tag == "Car" && hit.collider.GetComponent<Car>() != null)
            {
                // A car that sees another car ahead is disabled and pushed straight onto the pool
                // list, so CreateCar can reuse it.
                Destroy(this);
                this.gameObject.SetActive(false);
                ObjectPool.Instance.gameObject_list.Add(this.gameObject);

            }
        }

    }

    public void Move()
    {
        //小车的移动
        this.transform.LookAt(MinDistanceGameObject.transform);
        this.transform.Translate(this.transform.forward * Time.deltaTime * Speed, Space.World);
        // The squared distance is below 2, which means the car is within about 1.41 units of the
        // waypoint.
        if (GetSquareDistance(this.transform.position, MinDistanceGameObject.transform.position) < 2f)
        {
            // DestroyPoint needs at least two entries; which two are checked depends on the order
            // FindObjectsOfType returns them in.
            if(MinDistanceGameObject==DestroyPoint[0].gameObject||MinDistanceGameObject==DestroyPoint[1].gameObject)
            {
                ObjectPool.Instance.Register(this.gameObject);
                this.gameObject.SetActive(false);
                Destroy(this);
            }
            else
            {
                //到达路点后驶向下一个路点
                CarMap next = MinDistanceGameObject.GetComponent<CarMap>().RandomNextPoint();
                // With no successor, the target stays the same, so the car keeps circling the
                // reached waypoint.
                if (next != null)
                {
                    MinDistanceGameObject = next.gameObject;
                }
            }
        }
    }

    private bool IsCanSee(Vector3 Target)
    {
        // The cone is centred on forward: an AngleView of 20 accepts points within 10 degrees of
        // straight ahead.
        if (Vector3.Angle(Target - this.transform.position, this.transform.forward) < (AngleView / 2))
        {
            return true;
        }
        return false;
    }

    private float GetSquareDistance(Vector3 a, Vector3 b)
    {
        return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z);
    }

    public void DestroySelf()
    {
        Destroy(this.gameObject);
    }
}
