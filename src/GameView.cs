/*
 * Holds the three screens. On the first GameState result it stores the win flag in gameEndUI.IsWin
 * and switches to GameEndState, ignoring later results while the state is GameOver. The listener
 * is added in Awake and removed in OnDestroy.
 */
using UnityEngine;

/// <summary>
/// 游戏的界面类
/// </summary>
public class GameView : MonoBehaviour
{
    public StartUI startUI;
    public ProgressUI progressUI;
    public GameEndUI gameEndUI;

    private void Awake()
    {
        //监听游戏结果事件（true 胜利，false 失败）
        Singleton<EventDispatcher>.Instance.AddEventListener(EventType.GameState, OnGameState);
    }

    private void OnGameState(object obj)
    {
        if (AppManager.GameState == AppConst.GameState.GameOver)
        {
            return;
        }
        gameEndUI.IsWin = (bool)obj;
        GameControl.Instance.ChangeGameState(GameEndState.Instance);
    }

    private void OnDestroy()
    {
        Singleton<EventDispatcher>.Instance.RemoveEventListener(EventType.GameState, OnGameState);
    }
}
