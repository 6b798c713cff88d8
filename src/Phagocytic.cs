/*
 * Base for every object a hole can swallow: subclasses supply type, score and level, and may
 * override the layer and hooks. Awake caches renderers, rigidbody and colliders and records each
 * renderer's base material. Entering the hole swaps in OverHole materials, claims the object for
 * the player and moves it to that player's hole-collider layer. Leaving restores materials and
 * layer. Falling moves it to the fall layer, freezes its body and disables its colliders.
 */
using UnityEngine;

/// <summary>
/// 这个类为会被吞噬的游戏物体。
/// </summary>
[DisallowMultipleComponent]
public abstract class Phagocytic : MonoBehaviour
{
    /// <summary>
    /// 场景上的类型
    /// </summary>
    public abstract AppConst.PhagocyticType Type { get; }
    /// <summary>
    /// 商品分值。
    /// </summary>
    public abstract int Score { get; }
    /// <summary>
    /// 角色等级
    /// </summary>
    public abstract int Level { get; }
    /// <summary>
    /// The player that last pulled this object into its hole; set in SetHoleEnterTrigger and read
    /// by FallTrigger.
    /// </summary>
    public GamePlayerRole target;
    /// <summary>
    /// 建筑渲染器
    /// </summary>
    protected Renderer[] mr;
    /// <summary>
    /// Base material per renderer, index-aligned with mr; its name is the key for variant lookup.
    /// </summary>
    protected Material[] normalMats;
    /// <summary>
    /// 要下落
    /// </summary>
    protected Rigidbody rg;
    /// <summary>
    /// body的碰撞器
    /// </summary>
    protected Collider[] colliders;
    /// <summary>
    /// 本物体的层级。
    /// </summary>
    protected virtual int OriginalLayer
    {
        get
        {
            return AppConst.Layer.PanleLayer;
        }
    }
    protected virtual void Awake()
    {
        gameObject.layer = OriginalLayer;
        mr = GetComponentsInChildren<Renderer>();
        rg = GetComponent<Rigidbody>();
        // Starts asleep so the object stays still until a hole wakes it.
        rg.Sleep();
        colliders = GetComponents<Collider>();
        if (colliders == null || colliders.Length == 0)
        {
            print(name + " colliders==null ");
        }

        #region 处理不同模型的材质名
        if (mr != null && mr.Length > 0)
        {
            normalMats = new Material[mr.Length];
            for (int i = 0; i < mr.Length; i++)
            {
                normalMats[i] = mr[i].material;
                // Reading material creates a per-renderer copy named with " (Instance)"; removing
                // that suffix restores the base name, which MaterialManager extends with its
                // suffixes.
                string m_name = mr[i].material.name.Replace(" (Instance)", string.Empty);
                mr[i].material.name = m_name;
            }
        }
        #endregion

        gameObject.layer = OriginalLayer;
    }
    /// <summary>
    /// Entry point for FallTrigger; the fall layer is set before the OnFall hook runs.
    /// </summary>
    public void SetFall()
    {
        gameObject.layer = AppConst.Layer.FallLayer;
        OnFall();
    }
    /// <summary>
    /// 掉落
    /// </summary>
    protected virtual void OnFall()
    {
        // Freezes the body, restores base materials and disables colliders, so the swallowed
        // object stops moving and colliding.
        rg.useGravity = false;
        rg.velocity = Vector3.zero;
        rg.angularVelocity = Vector3.zero;
        rg.Sleep();
        this.SetNormalMat();
        if (colliders != null && colliders.Length > 0)
        {
            for (int i = 0; i < colliders.Length; i++)
            {
                colliders[i].enabled = false;
            }
        }
    }
    /// <summary>
    /// 角色进入中间区域，1 设置OverHole材质 ，2 关闭碰撞。3 下落
    /// </summary>
    public void SetHoleEnterTrigger(HoleEnterTrigger sender)
    {
        print("level:" + sender.playerRole.CurLevel);
        // Same level rule for every player type: a level-4 object needs CurLevel 4 or more, and
        // otherwise nothing changes.
        if (sender.playerRole.CurLevel >= Level)
        {
            SetOverHoleMat();
			target = sender.playerRole;
            // Moves the object onto the claiming player's hole-collider layer and wakes the body
            // so physics acts on it.
            gameObject.layer = sender.playerRole.HoleColliderLayer;
            rg.WakeUp();
            OnHoleEnterTrigger(sender);
        }
    }

	protected virtual void OnHoleEnterTrigger(HoleEnterTrigger sender)
	{ }

	public virtual void OnHoleStayTrigger(HoleExitTrigger sender)
    {
        // Runs every physics step inside the exit trigger, keeping the body awake while it is in
        // the hole.
        if (rg.IsSleeping())
            rg.WakeUp();
    }
    void SetOverHoleMat()
    {
        if (mr != null && mr.Length > 0)
        {
            for (int i = 0; i < mr.Length; i++)
            {
                Material mat = AppManager.Instance.GetMaterialByNormal(MatrialType.OverHole, normalMats[i].name);
                // If a variant fails to load, that renderer keeps its current material.
                if (mat != null)
                {
                    Common.Material.SetMaterial(mr[i], mat);
                }
            }
        }
    }
    /// <summary>
    /// 角色移除中间区域，恢复正常模式。
    /// </summary>
    public void SetNormalHoleExitTrigger(HoleExitTrigger sender)
    {
        // SetNormalMat is virtual, so for buildings this also clears IsTranparent and IsChecked.
        SetNormalMat();
        gameObject.layer = OriginalLayer;
        OnNormalHoleExitTrigger(sender);
    }

    protected virtual void OnNormalHoleExitTrigger(HoleExitTrigger sender)
    {
    }

    /// <summary>
    /// 恢复物体的原材质 。
    /// </summary>
    public virtual void SetNormalMat()
    {
        if (mr != null && mr.Length > 0)
        {
            for (int i = 0; i < mr.Length; i++)
            {
                // Writes back the base material recorded in Awake, undoing both OverHole and
                // transparent swaps.
                Common.Material.SetMaterial(mr[i],normalMats[i]);
            }
        }
    }
}
