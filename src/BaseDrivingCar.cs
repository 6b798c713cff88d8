/*
 * Drives a car along a CarMap waypoint graph one straight leg at a time, and returns it to the
 * SpawnManager pool when its route ends or it falls. SpawnManager calls OnUpdate every frame.
 * SetRotation aims the car at Target, computes the arrival time from the flat distance and picks
 * the next waypoint in advance. Entering the hole switches the car to Triggering and hands it to
 * physics; leaving unswallowed resumes driving toward the current Target.
 */
using UnityEngine;

public abstract class BaseDrivingCar : Phagocytic
{
    public override AppConst.PhagocyticType Type
    {
        get
        {
            return AppConst.PhagocyticType.DrivingCar;
        }
    }


    /// <summary>
    /// Absolute Time.time at which the current leg ends; set by SetRotation.
    /// </summary>
    float switchTargetTimer;

    /// <summary>
    /// 驾驶路径点
    /// </summary>
    public CarMap Target;
    /// <summary>
    /// Waypoint chosen in advance by SetNextTarget; it becomes Target on arrival, and null there
    /// ends the route.
    /// </summary>
    CarMap nextTarget;
    protected override int OriginalLayer
    {
        get
        {
            return AppConst.Layer.DrivingCarLayer;
        }
    }

    /// <summary>
    /// 随机下一个目标位置
    /// </summary>
    void SetNextTarget()
    {
        if (Target != null)
        {
            nextTarget = Target.RandomNextPoint();
        }
    }
    /// <summary>
    /// Kinematic so that Translate alone moves the car; physics takes over only inside the hole.
    /// </summary>
    protected virtual void Start()
    {
        AppManager.SpawnManager.RegistDrivingCar(this);
        rg.isKinematic = true;
        SetRotation();
    }
    /// <summary>
    /// 速度
    /// </summary>
    protected virtual float Speed
    {
        get
        {
            return 8f;
        }
    }

    public enum CarState
    {
        None,
        Driving,
        Crossing,
        Waitting,
        Triggering,
    }

    /// <summary>
    /// Only Driving and Triggering do any work in OnUpdate; the other values leave the car idle.
    /// </summary>
    public CarState carState = CarState.Driving;
    public void OnUpdate()
    {
        switch (carState)
        {
            case CarState.Driving:
                OnDriving();
                break;
            case CarState.Triggering:
                OnTriggering();
                break;
            default:
                break;
        }

    }

    private void OnTriggering()
    {
        // Pushes the deadline forward by each frame spent in the hole, so that time is not charged
        // against the leg.
        switchTargetTimer += Time.deltaTime;
    }

    private void OnDriving()
    {
        transform.Translate(transform.forward * Time.deltaTime * Speed, Space.World);
        // switchTargetTimer holds the absolute arrival time; on reaching it the car moves on to
        // the pre-picked next waypoint.
        if (Time.time >= switchTargetTimer)
        {
            Target = nextTarget;
            if (Target == null)
            {
                OnRecycleDrivingCar();
            }
            else
            {
                SetRotation();
            }
        }
    }
    /// <summary>
    /// 驾驶车的等级
    /// </summary>
    public override int Level
    {
        get
        {
            return 3;
        }
    }
    /// <summary>
    /// 设置朝向
    /// </summary>
    void SetRotation()
    {
        Vector3 dir = Target.transform.position - transform.position;

        // Arrival uses only the flat XZ distance: a 24-unit leg at speed 8 takes 3 s, so a leg
        // starting at Time.time 10 switches at 13.
        switchTargetTimer = new Vector2(dir.x, dir.z).magnitude / Speed + Time.time;
        transform.rotation = Quaternion.LookRotation(dir);
        SetNextTarget();
    }

    void OnRecycleDrivingCar()
    {
        // Reached only from Driving, so the OnFall override below does not recycle the car a
        // second time.
        transform.position = new Vector3(9999, 9999, 9999);
        OnFall();
        AppManager.SpawnManager.RecycleDrivingCar(this);

    }
    /// <summary>
    /// 生成驾驶汽车
    /// </summary>
    /// <param name="bornPoint"></param>
    public void OnSpawnCar(CarMap bornPoint)
    {
        // Undoes the recycle: places the car at the born point, aims it at a random next point and
        // re-enables the colliders that OnFall disabled.
        Target = bornPoint.RandomNextPoint();
        transform.position = bornPoint.transform.position;
        SetRotation();
        rg.useGravity = true;
        rg.isKinematic = true;
        if (colliders != null && colliders.Length > 0)
        {
            for (int i = 0; i < colliders.Length; i++)
            {
                colliders[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// A car that fell while in the hole is recycled like one at the end of its route.
    /// </summary>
    protected override void OnFall()
    {
        base.OnFall();
        if (carState == CarState.Triggering)
        {
            carState = CarState.Driving;
            gameObject.layer = OriginalLayer;
            AppManager.SpawnManager.RecycleDrivingCar(this);
        }
    }

    protected override void OnHoleEnterTrigger(HoleEnterTrigger sender)
    {
        // Hands the car to physics: OnUpdate stops translating it and the non-kinematic body can
        // fall.
        carState = CarState.Triggering;
        rg.isKinematic = false;
    }
    protected override void OnNormalHoleExitTrigger(HoleExitTrigger sender)
    {
        // Back to scripted driving; SetRotation re-aims from where the car now stands and
        // recomputes the arrival time.
        rg.isKinematic = true;
        carState = CarState.Driving;
        SetRotation();
    }
}
