/*
 * Base for the states that FSM runs: each hook does nothing here and receives the owning AI, and
 * Instance creates one shared object on first access.
 */
using UnityEngine;

public class AIState
{
    //创建单例
    static AIState _instance;
    //单例对象
    public static AIState Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AIState();
            }
            return _instance;
        }
        private set { }
    }
    //进入状态
    public  virtual void EnterState(AI aI)
    {

    }
    //执行状态
    public virtual void ExecuteState(AI aI)
    {

    }
    //退出状态
    public virtual void ExitState(AI aI)
    {

    }
}
