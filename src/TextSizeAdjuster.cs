/*
 * Sets a legacy UI Text's font size at start from Store.GetFontSize for a fixed size index.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextSizeAdjuster : MonoBehaviour
{
    [SerializeField] protected Text myText;
    [SerializeField] protected int basicSizeIndex;

    public virtual void Start()
    {
        myText.fontSize =  Store.GetFontSize(basicSizeIndex);
    }
}
