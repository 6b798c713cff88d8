/*
 * Result screen: Show fills the text with the player's score, level and kills, adds the killer's
 * name if the player died, and shows the best score; Back hides the screen and returns to the
 * start state.
 */
using UnityEngine.UI;

/// <summary>
/// 游戏结束界面：显示结果，返回开始界面
/// </summary>
public class GameEndUI : BaseUI
{
    public Text ResultText;
    public Button BackButton;
    public bool IsWin;

    private void Awake()
    {
        // Hooked once in Awake, so BackButton must be assigned before the object first activates.
        BackButton.onClick.AddListener(OnBack);
    }

    public override void Show()
    {
        base.Show();
        GamePlayerRole player = GameControl.Instance.model.Player;
        ResultText.text = (IsWin ? "胜利" : "失败") + " 积分：" + player.Score + " 等级：" + player.CurLevel + " 击杀：" + player.KillNumber
            + (player.IsDeath ? " 被 " + StaticManager.NameOfKillPlayer + " 吞噬" : "") + " 最高分：" + GameManager.Instance.HighestScore;
    }

    private void OnBack()
    {
        Hide();
        GameControl.Instance.ChangeGameState(GameStartState.Instance);
    }
}
