/*
 * Gives scene roles overridable Show and Hide that toggle the whole game object.
 */
using UnityEngine;

/// <summary>
/// 场景角色基类
/// </summary>
public class RoleBase : MonoBehaviour
{
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
