/*
 * Moves one pooled text label in a straight line for a set time and then hands it back to its
 * FlithTextSpamer. DelayedStart fixes the owner, colour and direction strength once. Restart runs
 * on every reuse and schedules Sleep one scaled second later.
 */
using UnityEngine;
using TMPro;

public class FlithText : MonoBehaviour
{
    [SerializeField] protected RectTransform rectTransform;
	[SerializeField] protected TMP_Text hisTmpText;
	[SerializeField] protected float speed = 10;
    protected bool moving;
	protected Vector2 directionVector;
	protected float mainDirectionPower;
    protected FlithTextSpamer flithTextSpamer;


	public void DelayedStart(FlithTextSpamer fTs, Color clr, float dir)
	{
		flithTextSpamer = fTs;
		hisTmpText.color = clr;
		mainDirectionPower = dir;
	}

	public virtual void Restart(string flithNumber, Vector2 pos)
	{
        rectTransform.position = pos;
        hisTmpText.text = flithNumber;
        // The int overload of Random.Range gives a sideways drift from -5 to 4, while
        // mainDirectionPower sets the main vertical push.
        directionVector = new Vector3(Random.Range(-5, 5), mainDirectionPower);
        moving = true;
        Invoke("Sleep", 1 * Time.timeScale);
    }
	
    protected void Update()
    {
        if (!moving)
        {
			return;
        }

        // Speed is per second, so with speed 10 and direction (2, 5) the label moves (20, 50)
        // units each second.
        transform.Translate(speed * Time.deltaTime * directionVector);
    }

    protected void Sleep()
    {
        // The label goes back into the spawner's list before it is hidden.
        moving = false;
        flithTextSpamer.MakeSleepFLithText(this);
        gameObject.SetActive(false);
    }
}
