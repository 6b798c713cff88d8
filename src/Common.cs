/*
 * Static helpers that read and write a renderer's shared material; on a null renderer they log an
 * error and return null or leave things unchanged.
 */
using UnityEngine;

/// <summary>
/// 常用静态工具
/// </summary>
public class Common
{
    /// <summary>
    /// 关于渲染器
    /// </summary>
    public class Material
    {
        public static UnityEngine.Material GetMaterial(Renderer render)
        {
            if (render == null)
            {
                Debug.LogError("GetMaterial  ---->> render is null");
                return null;
            }
            // sharedMaterial avoids the per-renderer copy that reading .material would create.
            return render.sharedMaterial;
        }
        public static void SetMaterial(Renderer render, UnityEngine.Material mat)
        {
            if (render != null)
            {
                render.sharedMaterial = mat;
            }
            else
            {
                Debug.LogError(" SetMaterial   ---->> render is null");
            }
        }
    }
}
