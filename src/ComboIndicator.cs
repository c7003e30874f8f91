/*
 * Spins an indicator image around Y and swaps its sprite partway: Activate ends on sprite 1 and
 * Deactivate on sprite 0. Update spins for 0.25 seconds, sets the sprite, spins another 0.25
 * seconds, then stops and resets the rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboIndicator : MonoBehaviour
{
    [SerializeField] Sprite[] sprites;
    Image image;
    float timeToOvercome = 0.25f;
    float startTime;
    /// <summary>
    /// 360 degrees per second, so each 0.25-second phase is about a quarter turn.
    /// </summary>
    Vector3 rotation = new Vector3(0f, 360f, 0f);
    bool moving;
    int step;
    int nextSpriteIndex;
    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();
    }

    public void Activate() //при активации прыгает синий спрайт поверх белого
    {
        startTime = Time.time;
        rotation = new Vector3(0f, 360f, 0f);
        step = 1;
        nextSpriteIndex = 1;
        moving = true;
    }

    public void Deactivate()
    {
        startTime = Time.time;
        rotation = new Vector3(0f, 360f, 0f);
        step = 1;
        nextSpriteIndex = 0;
        moving = true;
    }

    private void Update()
    {
        if (!moving)
        {
            return;
        }
        transform.Rotate(rotation * Time.deltaTime);
        if ((Time.time - startTime) / timeToOvercome >= 1f)
        {
            // Step 1 ends the first phase by swapping the sprite and restarting the timer for the
            // second phase.
            if (step == 1)
            {
                image.sprite = sprites[nextSpriteIndex];
                step = 2;
                startTime = Time.time;
                return;
            }
            moving = false;
            step = 0;
            // After about half a turn the spin ends, and the image is snapped back to face front.
            transform.rotation = Quaternion.Euler(Vector3.zero);
        }
    }
}
