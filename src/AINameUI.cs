/*
 * After each frame's updates, rebuilds one text line listing every active NPC in model.NPC with
 * its screen position rounded to whole pixels, such as "Name(512,300) ". An NPC with an empty name
 * first gets one from model.GetName, even if inactive, and keeps it afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// NPC头顶的名称，没有名称的NPC（包括吃鸡模式加入的）名称从 GameModel 的名称列表中取
/// </summary>
public class AINameUI : BaseUI
{
    public Text NameText;

    private void LateUpdate()
    {
        NameText.text = string.Empty;
        foreach (GamePlayerRole npc in GameControl.Instance.model.NPC)
        {
            if (string.IsNullOrEmpty(npc.Name))
            {
                npc.Name = GameControl.Instance.model.GetName();
            }
            if (npc.gameObject.activeSelf)
            {
                Vector3 screen = Camera.main.WorldToScreenPoint(npc.transform.position);
                NameText.text += npc.Name + "(" + screen.x.ToString("0") + "," + screen.y.ToString("0") + ") ";
            }
        }
    }
}
