/*
 * Wires the start screen: three buttons each pick a game mode and one opens the skin chooser.
 * Starting a game first stores the mode on the model. The first time, it draws a player name from
 * the model and saves it on GameManager. It copies that saved name to StaticManager and the player
 * role, takes it out of model.names, and only then switches to the game-in-progress state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 开始界面：选择模式和皮肤
/// </summary>
public class StartUI : BaseUI
{
    public SkinUI PlyerSkin;
    public Button SingleButton;
    public Button EatChickenButton;
    public Button TimeButton;
    public Button SkinButton;

    private void Awake()
    {
        SingleButton.onClick.AddListener(() => StartGame(GameType.SingleModel));
        EatChickenButton.onClick.AddListener(() => StartGame(GameType.EatChickenModel));
        TimeButton.onClick.AddListener(() => StartGame(GameType.TimeModel));
        SkinButton.onClick.AddListener(PlyerSkin.OpenChooseColor);
    }

    /// <summary>
    /// 进入游戏，没有保存过名称的玩家从名称列表取一个
    /// </summary>
    private void StartGame(GameType type)
    {
        GameModel model = GameControl.Instance.model;
        model.gameType = type;
        if (GameManager.Instance.PlayerSaveName == null)
        {
            GameManager.Instance.PlayerSaveName = model.GetName();
        }
        StaticManager.name = model.Player.Name = GameManager.Instance.PlayerSaveName;
        model.names.Remove(model.Player.Name);
        GameControl.Instance.ChangeGameState(GameProgressState.Instance);
    }
}
