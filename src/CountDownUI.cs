/*
 * Counts down from MatchTime while Playing and shows the whole seconds left, clamped to
 * 0..MatchTime. At zero it dispatches a GameState event that is true when the player tops the
 * ranking.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 比赛倒计时，结束时排行第一的玩家胜利
/// </summary>
public class CountDownUI : BaseUI
{
    public float MatchTime = 120;
    public Text TimeText;
    public float TimeLeft;

    private void OnEnable()
    {
        // This runs on every enable, so showing the UI again restarts the clock.
        TimeLeft = MatchTime;
    }

    private void Update()
    {
        if (AppManager.GameState != AppConst.GameState.Playing)
        {
            return;
        }
        TimeLeft -= Time.deltaTime;
        TimeText.text = Mathf.Clamp(TimeLeft, 0, MatchTime).ToString("0");
        if (TimeLeft <= 0)
        {
            GameModel model = GameControl.Instance.model;
            // Keeps firing on every Playing frame once time is out; GameView ignores the event
            // once the state is GameOver.
            Singleton<EventDispatcher>.Instance.Dispatch(EventType.GameState, GameControl.Instance.view.progressUI.rankingListUI.GetRanking()[0] == model.Player);
        }
    }
}
