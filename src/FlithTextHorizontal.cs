/*
 * Variant of FlithText whose main push is horizontal; the int Random.Range makes the vertical
 * jitter either -1 or 0.
 */
using UnityEngine;

public class FlithTextHorizontal : FlithText
{
	public override void Restart(string flithNumber, Vector2 pos)
	{
		rectTransform.position = pos;
		hisTmpText.text = flithNumber;
		directionVector = new Vector3(mainDirectionPower, Random.Range(-1, 1));
		moving = true;
		Invoke("Sleep", 1 * Time.timeScale);
	}
}
