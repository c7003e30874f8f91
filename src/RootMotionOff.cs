using UnityEngine;

public class RootMotionOff : StateMachineBehaviour
{
    public float ColliderTestTime;

    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Root motion is off only while this state runs; exit always switches it back on, whatever
        // it was before entry.
        animator.applyRootMotion = false;
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.applyRootMotion = true;
    }
}
