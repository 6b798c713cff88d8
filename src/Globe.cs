using UnityEngine;

/// <summary>
/// 带过去加载场景的信号，懒得搞太复杂了，就这样吧。
/// </summary>
public class Globe
{
    /// <summary>
    /// Static, so it survives scene loads; the loading scene reads it.
    /// </summary>
    public static string nextSceneName;
}
