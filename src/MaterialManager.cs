/*
 * Creates the clip render texture and caches material variants per type, registering itself on
 * AppManager in Awake. A variant's name is a base material name plus a per-type suffix. Variants
 * not yet cached are loaded from Resources once and added to that type's list, and OverHole
 * variants bind the render texture as _ClipTex. The texture is destroyed together with the
 * manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class MaterialManager : MonoBehaviour
{
    [SerializeField]
    private RenderTexture rt;
    private readonly string TranparentMatSuffix = "TranparentBuilding";
    private readonly string OverHoleMatSuffix = "OverHole";

    [SerializeField]
    private Dictionary<MatrialType, List<Material>> materials = new Dictionary<MatrialType, List<Material>>();

    public int RenderTextureHeight
    {
        get
        {
            // Landscape screens get a 256-pixel-high texture and portrait screens 512; width
            // follows AspectRatio, so a ratio of 1.5 would give 384 × 256.
            return Screen.width > Screen.height ? 256 : 512;
        }
    }
    /// <summary>
    /// Types other than Transparent and OverHole return null, which string concatenation treats as
    /// empty, so the base name is used without a suffix.
    /// </summary>
    private string GetMatSuffix(MatrialType type)
    {
        string suffix = null;
        switch (type)
        {
            case MatrialType.Transparent:
                suffix = TranparentMatSuffix;
                break;
            case MatrialType.OverHole:
                suffix = OverHoleMatSuffix;
                break;
        }
        return suffix;
    }
    public RenderTexture RT
    {
        get
        {
            return rt;
        }

        private set
        {
            rt = value;
        }
    }

    void Awake()
    {
        AppManager.MaterialManager = this;
        // RT must exist before the first OverHole variant loads, because each variant binds the
        // texture only once, at load time.
        RT = new RenderTexture((int)(AppConst.AspectRatio * RenderTextureHeight), RenderTextureHeight, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Linear);
    }

    /// <summary>
    /// Returns the cached variant named normalName plus the suffix, or loads "Materials/" plus the
    /// name plus the suffix; the result is null on failure.
    /// </summary>
    public Material GetMaterialByNormal(MatrialType type, string normalName)
    {
        List<Material> list;
        // A missing or null list is replaced, so every later lookup has a list to search and add
        // to.
        if (!materials.TryGetValue(type, out list) || list == null)
        {
            list = new List<Material>();
            materials[type] = list;
        }
        // The whole name is matched, so one base name that contains another cannot pick up the
        // wrong cached variant.
        string matName = normalName + GetMatSuffix(type);
        Material mat = list.Find(f => f.name == matName);
        if (mat == null)
        {
            //如果找不到那么加载一个，添加到字典上并返回。
            mat = Resources.Load("Materials/" + matName) as Material;
            if (mat != null)
            {
                list.Add(mat);
                if (type == MatrialType.OverHole)
                {
                    // Bound only on first load; cached OverHole variants already carry the
                    // texture.
                    mat.SetTexture("_ClipTex", AppManager.MaterialManager.RT);
                }
            }
            else
            {
                //便于调试检查错误
                Debug.LogError("[错误]：can not load  Material:" + matName);
            }
        }
        return mat;
    }
    void OnDestroy()
    {
        // Destroy frees the render texture's GPU memory, which dropping the reference alone does
        // not release.
        if (RT != null)
        {
            Destroy(RT);
        }
    }

}
