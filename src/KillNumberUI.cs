/*
 * Every frame, writes the player's kill count into KillText.
 */
using UnityEngine.UI;

/// <summary>
/// 玩家击杀数
/// </summary>
public class KillNumberUI : BaseUI
{
    public Text KillText;

    private void Update()
    {
        KillText.text = "击杀：" + GameControl.Instance.model.Player.KillNumber;
    }
}
