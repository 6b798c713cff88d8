/*
 * Singleton menu state. On entry it shows the start UI, hides the player and progress UI, and
 * applies the skin color saved in the start screen's skin picker. It does nothing per frame, and
 * exit hides the start UI.
 */
using UnityEngine;
/// <summary>
/// 游戏开始状态
/// </summary>
public class GameStartState : GameState
{
    private static GameStartState instance;
    public static GameStartState Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameStartState();
            }
            return instance;
        }
        private set
        {

        }
    }
    
    public override void EnterState()
    {
        //开始界面显示，游戏 进度界面与玩家隐藏
        GameControl.Instance.view.startUI.Show();
        GameControl.Instance.model.Player.Hide();
        GameControl.Instance.view.progressUI.Hide();
        GameControl.Instance.model.Player.ChangesSkin(GameControl.Instance.view.startUI.PlyerSkin.ChooseSaveColor);
    }

    public override void ExecuteEnterState()
    {
    }

    public override void ExitState()
    {
        GameControl.Instance.view.startUI.Hide();
    }
}
