/*
 * Gives a component type one shared instance. Each Awake overwrites it with the latest awakened
 * object. Before any Awake, the getter searches active objects for the first T.
 */
using UnityEngine;

/// <summary>
/// 场景组件单例
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : Component
{
    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }
    protected virtual void Awake()
    {
        instance = this as T;
    }
}
