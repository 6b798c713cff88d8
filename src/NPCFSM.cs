using UnityEngine;

public class NPCFSM : MonoBehaviour
{
    public AIController ac;

    /// <summary>
    /// 当前状态
    /// </summary>
    public IAIState currentState { get; private set; }


    void Awake()
    {
        ac = GetComponent<AIController>();
    }


    /// <summary>
    /// The old state's Exit runs before the new state's Enter, also when the new state is the same.
    /// </summary>
    public void ChangeState(IAIState newState)
    {
        if (currentState != null)
        {
            this.currentState.Exit(ac);
        }

        //回到巡逻状态后需要重新设置目的地
        if (newState == ac.patrol)
        {
            ac.TargetPosition = Vector3.zero;
        }

        currentState = newState;
        this.currentState.Enter(ac);
    }


    void Update()
    {
        if (currentState != null && ac != null)
        {
            this.currentState.Execute(ac);
        }
    }
}
