/*
 * Steps a looping page index through 0 to 15 in both directions. Each new index goes to the
 * animator's "Index" parameter, triggers a click sound and is passed to the text component fetched
 * in Start.
 */
using UnityEngine;

public class BonusopediaController : MonoBehaviour
{
    [SerializeField] Animator animator;

    BonusopediaReflector bonusopediaReflector;

    int n;
    int max = 15; // 16 анимаций - 15 индекс

    // Start is called before the first frame update
    void Start()
    {
        bonusopediaReflector = GetComponent<BonusopediaReflector>();
    }

    public void PlayNextAnimation()
    {
        n++;
        // Wraps forward: stepping from 15 gives 16, which resets to 0. Stepping back from 0 gives
        // 15.
        if (n > max) n = 0;
        animator.SetInteger("Index",n);   
        AudioRepository.PlaySound("ButtonClick");
        bonusopediaReflector.ChangeTexts(n);
    }
    public void PlayPreviousAnimation()
    {
        n--;
        if (n < 0) n = max;
        animator.SetInteger("Index", n);
        AudioRepository.PlaySound("ButtonClick");
        bonusopediaReflector.ChangeTexts(n);
    }
}
