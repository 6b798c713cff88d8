/*
 * Static wrappers that pass a message straight to Unity's info, warning or error log.
 */
using UnityEngine;

public class Debuger
{
    public static void Log(object message) { Debug.Log(message); }
    public static void LogWarning(object message) { Debug.LogWarning(message); }
    public static void LogError(object message) { Debug.LogError(message); }
}
