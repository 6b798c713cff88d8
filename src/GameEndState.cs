/*
 * Singleton game-over state. On entry it sets the app state to GameOver, shows the end UI, hides
 * the player and every NPC, and turns input off. Its per-frame and exit hooks fall through to the
 * base class, which only logs.
 */
using UnityEngine;
/// <summary>
/// 游戏结束状态
/// </summary>
public class GameEndState : GameState
{
    private static GameEndState instance;
    public static GameEndState Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameEndState();
            }
            return instance;
        }
        private set
        {

        }
    }
    public override void EnterState()
    {
        //游戏结束界面显示，玩家与NPC隐藏，控制权消失
        AppManager.GameState = AppConst.GameState.GameOver;
        GameControl.Instance.view.gameEndUI.Show();
        GameControl.Instance.model.Player.Hide();
        GameControl.Instance.model.HideAllNPC();
        GameControl.Instance.inputEvent.InputValidity = false;
    }

    public override void ExecuteEnterState()
    {
        base.ExecuteEnterState();
    }

    public override void ExitState()
    {
        base.ExitState();
    }
}
