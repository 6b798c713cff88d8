/*
 * Maps enum keys to multicast Action<object> delegates. Adding combines a listener, removing
 * subtracts one, and Dispatch calls the listeners in the order they were added, passing the data.
 * Keys from different enum types stay distinct because enum equality also compares the type.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 事件分发
/// </summary>
public class EventDispatcher
{
    private readonly Dictionary<Enum, Action<object>> listeners = new Dictionary<Enum, Action<object>>();

    public void AddEventListener(Enum key, Action<object> listener)
    {
        Action<object> action;
        listeners.TryGetValue(key, out action);
        // A missing key gives null, and null plus a listener is just that listener; adding the
        // same listener twice makes it run twice.
        listeners[key] = action + listener;
    }

    public void RemoveEventListener(Enum key, Action<object> listener)
    {
        Action<object> action;
        if (listeners.TryGetValue(key, out action))
        {
            // Removing the last listener leaves null under the key, which Dispatch checks for.
            listeners[key] = action - listener;
        }
    }

    public void Dispatch(Enum key, object data)
    {
        Action<object> action;
        if (listeners.TryGetValue(key, out action) && action != null)
        {
            action(data);
        }
    }
}
