/*
 * A swallowable building on the house-building layer that can swap every renderer to the
 * transparent variant of its base material and back; SetTranparentMat raises IsTranparent, and
 * SetNormalMat restores the originals and clears both flags.
 */
using UnityEngine;

public abstract class BaseBuilding : Phagocytic
{
    public bool IsTranparent;
    public bool IsChecked;
    /// <summary>
    /// 设置高于此等级的角色忽略透明。
    /// </summary>
    public abstract int IgnoreTransparentLevel { get; }
	protected override int OriginalLayer
	{
		get
		{
			return AppConst.Layer.HouseBuildingLayer;
		}
	}
    /// <summary>
    /// 显示透明模式。
    /// </summary>
    public void SetTranparentMat()
    {
        IsTranparent = true;
		if (mr != null && mr.Length > 0)
		{
			for (int i = 0; i < mr.Length; i++)
			{
                // normalMats[i] holds mr[i]'s base material, so each renderer gets its own
                // transparent variant.
                Material mat = AppManager.Instance.GetMaterialByNormal(MatrialType.Transparent, normalMats[i].name);
                Common.Material.SetMaterial(mr[i],mat);
			}
		}
    }
    /// <summary>
    /// 恢复正常模式
    /// </summary>
    public override void SetNormalMat()
    {
        base.SetNormalMat();
        IsTranparent = false;
        IsChecked = false;
    }
}
