/*
 * Base for game states: the enter, per-frame and exit hooks only log, and subclasses override them
 * for GameControl to call. Its own lazy Instance is separate from each subclass's Instance.
 */
using UnityEngine;

public class GameState
{
    private  static GameState instance;
    public static GameState Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameState();
            }
            return instance;
        }
        private set
        {

        }
    }
    public virtual void EnterState()
    {
        Debug.Log("GameState::EnterState");
    }
    //逐帧执行的事件
    public virtual void ExecuteEnterState()
    {
        Debug.Log("GameState::ExecuteEnterState");
    }
    public virtual void ExitState()
    {
        Debug.Log("GameState::ExitState");
    }
}
