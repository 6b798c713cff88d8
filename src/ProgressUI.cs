/*
 * Switches the in-game HUD by game mode through dispatcher events. Single mode hides every race
 * widget and the survivor text, and shows only the score panel with its best score. Either race
 * mode (eat-chicken or timed) hides the score panel and shows the survivor text, leaving the other
 * widgets as they are. After that, GetNPCAmout events keep the survivor text current.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏进行界面
/// </summary>
public class ProgressUI : BaseUI
{
    public CountDownUI countDown;//倒计时
    public BaseUI deathCountDownUI;//死亡倒计时（动画结束时 OverDeath 复活玩家）
    public RankingListUI rankingListUI;//排行榜
    public KillNumberUI killNumber;//击杀数
    public AINameUI aINameUI;//NPC名称
    public SingleScoreUI singleScoreUI;//单机模式积分
    public Text liveNPCText;//剩余NPC数量

    private void Awake()
    {
        // EventDispatcher lives in a static Singleton that outlives this panel, so OnDestroy has
        // to remove each of these four handlers, pair for pair.
        Singleton<EventDispatcher>.Instance.AddEventListener(EventType.SingleModeStart, OnSingleModeStart);
        Singleton<EventDispatcher>.Instance.AddEventListener(EventType.EatChickenModeStart, OnRaceStart);
        Singleton<EventDispatcher>.Instance.AddEventListener(EventType.TimeModeStart, OnRaceStart);
        Singleton<EventDispatcher>.Instance.AddEventListener(EventType.GetNPCAmout, OnGetNPCAmout);
    }

    //单机模式只显示积分
    private void OnSingleModeStart(object obj)
    {
        countDown.Hide();
        deathCountDownUI.Hide();
        rankingListUI.Hide();
        killNumber.Hide();
        aINameUI.Hide();
        liveNPCText.gameObject.SetActive(false);
        singleScoreUI.Show();
        singleScoreUI.SetMaxScoreText();
    }

    private void OnRaceStart(object obj)
    {
        singleScoreUI.Hide();
        liveNPCText.gameObject.SetActive(true);
        // The text starts from the full length of model.NPC, counting every entry whether or not
        // it is active.
        liveNPCText.text = "存活：" + GameControl.Instance.model.NPC.Count;
    }

    private void OnGetNPCAmout(object obj)
    {
        liveNPCText.text = "存活：" + obj;
    }

    private void OnDestroy()
    {
        Singleton<EventDispatcher>.Instance.RemoveEventListener(EventType.SingleModeStart, OnSingleModeStart);
        Singleton<EventDispatcher>.Instance.RemoveEventListener(EventType.EatChickenModeStart, OnRaceStart);
        Singleton<EventDispatcher>.Instance.RemoveEventListener(EventType.TimeModeStart, OnRaceStart);
        Singleton<EventDispatcher>.Instance.RemoveEventListener(EventType.GetNPCAmout, OnGetNPCAmout);
    }
}
