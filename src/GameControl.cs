/*
 * Lazily created singleton that holds the scene's GameModel, GameView and InputEvent and runs a
 * small state machine. Init must run before anything else: it finds those objects and enters
 * GameStartState. Update forwards each frame to the current state, and ChangeGameState always
 * exits the old state before entering the new one.
 */
using UnityEngine;

public class GameControl
{
    public GameModel model;
    public GameView view;
    public InputEvent inputEvent;
    private static GameControl instance;
    public static GameControl Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameControl();
            }
            return instance;
        }
        private set
        {

        }
    }
    GameState CurState;
    public void Init()
    {
        model = GameObject.FindObjectOfType<GameModel>();
        view = GameObject.FindObjectOfType<GameView>();
        // Requires a scene object named exactly InputEvent that carries an InputEvent component.
        inputEvent = GameObject.Find("InputEvent").GetComponent<InputEvent>();
        CurState = GameStartState.Instance;
        CurState.EnterState();
    }
    public void Update()
    {
        CurState.ExecuteEnterState();
    }
    /// <summary>
    /// 更改游戏状态
    /// </summary>
    /// <param name="NextState"></param>
    public void ChangeGameState(GameState NextState)
    {
        CurState.ExitState();
        CurState = NextState;
        NextState.EnterState();
    }

}
