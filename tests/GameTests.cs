using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    GameModel model;

    GameModel Start(int button)
    {
        Engine.Reset();
        PlayerPrefs.path = Path.GetTempFileName();
        PlayerPrefs.Reload();
        Debug.quiet = true;
        model = Scene.Build(10);
        Engine.Frame(1 / 30f);
        StartUI ui = GameControl.Instance.view.startUI;
        (button == 0 ? ui.SingleButton : button == 1 ? ui.EatChickenButton : ui.TimeButton).onClick.Invoke();
        return model;
    }

    void Run(int frames, bool drag)
    {
        for (int f = 1; f <= frames && AppManager.GameState == AppConst.GameState.Playing; f++)
        {
            Input.mouseHeld = drag;
            Input.mousePosition = new Vector3(360, 640 - f, 0);
            Engine.Frame(1 / 30f);
        }
        Input.mouseHeld = false;
    }

    [Fact]
    public void SingleModeSwallowsSmallFoodAndLevelsUp()
    {
        Start(0);
        Run(200, true);
        Assert.True(model.Player.transform.position.x > 10);
        Assert.True(model.Player.CurLevel > 1);
        Assert.True(model.Player.Score > 0);
        Assert.Equal(model.Player.Score, GameManager.Instance.HighestScore);
        Assert.False(model.NPC[0].gameObject.activeSelf);
    }

    [Fact]
    public void TooBigBuildingStays()
    {
        Start(0);
        Run(60, false);
        Building18 big = Object.FindObjectOfType<Building18>();
        Assert.True(big.gameObject.activeInHierarchy);
        Assert.Null(big.target);
    }

    [Fact]
    public void TimeModeEndsWhenTheCountdownDoes()
    {
        Start(2);
        Assert.True(GameControl.Instance.view.progressUI.countDown.gameObject.activeInHierarchy);
        Run(400, false);
        Assert.Equal(AppConst.GameState.GameOver, AppManager.GameState);
        Assert.Contains("积分", GameControl.Instance.view.gameEndUI.ResultText.text);
    }

    [Fact]
    public void EatChickenModeAddsTheExtraNpcs()
    {
        Start(1);
        Assert.Equal(19, model.NPC.Count);
        Assert.True(model.NPC[18].gameObject.activeSelf);
    }

    [Fact]
    public void SkinOkSavesTheFlagAndCancelDoesNot()
    {
        Start(0);
        SkinUI skin = GameControl.Instance.view.startUI.PlyerSkin;
        GameControl.Instance.view.startUI.SkinButton.onClick.Invoke();
        Engine.Frame(1 / 30f);
        skin.OnBeginDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(600, 0) });
        skin.OnEndDrag(new UnityEngine.EventSystems.PointerEventData { position = new Vector2(400, 0) });
        skin.CloseChooseColor();
        Assert.Equal(0, GameManager.Instance.Flog);
        skin.OpenChooseColor();
        skin.ChoosePlayerColor();
        Assert.Equal(1, GameManager.Instance.Flog);
        Assert.False(skin.transform.parent.gameObject.activeSelf);
    }
}
