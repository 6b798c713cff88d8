/*
 * Keeps inactive copies of the BaseNum resource, loaded in Awake and parented under wordParent,
 * and hands them out in queue order. GetObject adds ten new copies whenever the queue is empty.
 * Recovery hides and reparents an object and requeues it unless it is already queued, so a double
 * return cannot hand it out twice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HUDObjectPool : MonoBehaviour
{
    public Queue<GameObject> pool = new Queue<GameObject>();
    private GameObject model;
    public Transform wordParent;

    private void Awake()
    {
        model = Resources.Load("BaseNum") as GameObject;
    }

    public void Expand(int count)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject obj = Instantiate(model);
            obj.transform.SetParent(wordParent);
            obj.SetActive(false);
            pool.Enqueue(obj);
        }
    }

    public GameObject GetObject()
    {
        if (pool.Count <= 0)
        {
            Expand(10);
        }

        GameObject obj = pool.Dequeue();
        obj.SetActive(true);
        return obj;
    }

    public void Recovery(GameObject obj)
    {
        obj.SetActive(false);
        obj.transform.SetParent(wordParent);
        if (pool.Contains(obj))
        {
            return;
        }
        pool.Enqueue(obj);
    }
}
