/*
 * Holds the current AIState for one AI and passes that AI to every hook. Call FsmEnter once after
 * construction, then FsmExecute each frame, and ChangeFsm to switch. GlobalStateEnter and
 * RestState swap to the global state and back through PreviousState.
 */
using UnityEngine;

/// <summary>
/// 游戏AI状态机
/// </summary>
public class FSM
{
    //当前状态
    public AIState CurState;

    //以前的状态
    public AIState PreviousState;

    //全局状态
    public AIState GlobalState;

    //需要用到脚本
    public AI ai;

    //游戏AI状态机的构造
    public FSM(AIState aIState, AIState globalState, AI _ai)
    {
        PreviousState = null;
        CurState = aIState;
        GlobalState = globalState;
        ai = _ai;
    }

    //恢复到原来的状态
    public void RestState()
    {
        if (PreviousState != null)
        {
            PreviousState.EnterState(ai);
            CurState = PreviousState;
        }
        PreviousState = null;
    }

    //改变状态
    public void ChangeFsm(AIState aIState)
    {
        // CurState must be non-null here; the old state exits before the new one enters.
        CurState.ExitState(ai);
        CurState = aIState;
        CurState.EnterState(ai);
    }

    //当前状态 转变为 全局状态
    public void GlobalStateEnter()
    {
        // Switches without calling ExitState or EnterState; RestState later calls EnterState on
        // the saved state.
        PreviousState = CurState;
        CurState = GlobalState;
    }

    //进入执行
    public void FsmEnter()
    {
        CurState.EnterState(ai);
    }

    //退出执行
    public void FsmExit()
    {
        CurState.ExitState(ai);
    }

    //执行状态方法
    public void FsmExecute()
    {
        CurState.ExecuteState(ai);
    }

}
