/*
 * Base for screens: Show and Hide toggle the GameObject's active state and can be overridden.
 */
using UnityEngine;

/// <summary>
/// 界面基类
/// </summary>
public class BaseUI : MonoBehaviour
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
