/*
 * Skips the size change at start; ChangeFontSize applies it when called.
 */
using UnityEngine;

public class TextSizeAdjusterMainMenu : TextSizeAdjuster
{
    public override void Start()
    {
    }

   public void ChangeFontSize()
	{
        myText.fontSize = Store.GetFontSize(basicSizeIndex);
    }
} 
