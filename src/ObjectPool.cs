/*
 * Keeps idle car objects in a list. Init loads the "Car" resource and registers 67 copies,
 * Register deactivates an object and appends it, and PopGameObject hands out the most recently
 * added one.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 小车对象池，CreateCar 从这里取车，Car 行驶结束放回
/// </summary>
public class ObjectPool : Singleton<ObjectPool>
{
    /// <summary>
    /// 池中空闲的小车
    /// </summary>
    public List<GameObject> gameObject_list = new List<GameObject>();
    public const int CarAmount = 67;

    public void Init()
    {
        gameObject_list.Clear();
        GameObject model = Resources.Load<GameObject>("Car");
        for (int i = 0; i < CarAmount; i++)
        {
            Register(Object.Instantiate(model));
        }
    }

    public void Register(GameObject obj)
    {
        obj.SetActive(false);
        gameObject_list.Add(obj);
    }

    public GameObject PopGameObject()
    {
        // Last in, first out; an empty list makes the indexer throw ArgumentOutOfRangeException,
        // so callers need a car to be available, and the car is returned still inactive.
        GameObject obj = gameObject_list[gameObject_list.Count - 1];
        gameObject_list.RemoveAt(gameObject_list.Count - 1);
        return obj;
    }
}
