/*
 * Clears the player's IsDeath flag when the animator leaves the state this behaviour sits on.
 */
using UnityEngine;

public class OverDeath : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        GameControl.Instance.model.Player.IsDeath = false;
    }
}
