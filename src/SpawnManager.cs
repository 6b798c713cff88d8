/*
 * Pools driving cars. Each car registers in the active list and moves to the recycle queue when
 * its route ends or it falls. Update ticks every active car during play. While fewer than 60 are
 * active and some are queued, it waits a random 2–4 s, then respawns one at the born points in
 * turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    /// <summary>
    /// 2个出生点
    /// </summary>
    public CarMap[] bornPoints;

    private int bornPointIndex;

    float _time;

    int index;
    bool isSpawning;
    float timer_scanning;
    int needDrivingCarNums = 60;
    readonly List<BaseDrivingCar> drivingCars = new List<BaseDrivingCar>(70);
    readonly Queue<BaseDrivingCar> recycleCars = new Queue<BaseDrivingCar>(40);
    float intervalTimerMin = 2f, intervalTimerMax = 4f;
    float time_scanningInterval = 0.1f;
    public void RegistDrivingCar(BaseDrivingCar car)
    {
        drivingCars.Add(car);
    }
    public void RecycleDrivingCar(BaseDrivingCar car)
    {
        drivingCars.Remove(car);
        recycleCars.Enqueue(car);
    }

    void Awake()
    {
        // Overwrites any inspector value with exactly two born points, found under children named
        // CreateCar 1 and CreateCar 2.
        bornPoints = new CarMap[2];
        bornPoints[0] = transform.Find("CreateCar 1").GetComponentInChildren<CarMap>();
        bornPoints[1] = transform.Find("CreateCar 2").GetComponentInChildren<CarMap>();
        AppManager.SpawnManager = this;
        timer_scanning = Time.time;
    }
    void Update()
    {
        // Nothing runs after game over; cars move only while Playing, but spawning continues in
        // the other states.
        if (AppManager.GameState != AppConst.GameState.GameOver)
        {
            OnUpdate();
            // Only one spawn is pending at a time; its deadline is set once and then waited out.
            if (!isSpawning)
            {
                if (drivingCars.Count < needDrivingCarNums && recycleCars.Count > 0)
                {
                    isSpawning = true;
                    // Float Random.Range includes both ends, so the wait lasts from 2 to 4
                    // seconds.
                    _time = Time.time + Random.Range(intervalTimerMin, intervalTimerMax);
                }
            }
            else
            {
                if (Time.time > _time)
                {
                    isSpawning = false;
                    OnSpawnCar();
                }
            }
        }
    }

    private void OnUpdate()
    {
        if (AppManager.GameState == AppConst.GameState.Playing)
        {
            for (int i = 0; i < drivingCars.Count; i++)
            {
                drivingCars[i].OnUpdate();
            }
        }
    }

    void OnSpawnCar()
    {
        BaseDrivingCar dc = recycleCars.Dequeue();
        RegistDrivingCar(dc);
        dc.OnSpawnCar(bornPoints[bornPointIndex]);
        bornPointIndex++;
        // Cycles through born points: with two, spawns alternate 0, 1, 0, 1.
        if (bornPointIndex == bornPoints.Length)
            bornPointIndex = 0;
    }

}
