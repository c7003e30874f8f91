/*
 * Restarts the current state of Animator layer 0 at a random normalized time, so copies of the
 * same animation do not play in step.
 */
using UnityEngine;

public class StartAnimationRandomFrame:MonoBehaviour
{
    void Start()
    {
        Animator animator = GetComponent<Animator>();
        animator.Play(animator.GetCurrentAnimatorStateInfo(0).fullPathHash, 0, Random.Range(0.0f, 1.0f));
    }
}
