/*
 * Entering this animator state clears isInCanvas, and leaving it freezes the game by setting
 * Time.timeScale to zero.
 */
using UnityEngine;

public class CleanAndReset : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("isInCanvas", false);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Time.timeScale = 0f;
    }
}
