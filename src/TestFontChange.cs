/*
 * Each call sets every listed Text to the next of the first two fonts, starting with
 * possibleFonts[0].
 */
using UnityEngine;
using UnityEngine.UI;

public class TestFontChange : MonoBehaviour
{
    [SerializeField] private Font[] possibleFonts;
    [SerializeField] private Text[] allTextOnCanvas;
    int n;

    public void ChangeFont()
	{
        foreach (var item in allTextOnCanvas)
		{
            item.font = possibleFonts[n % 2];
		}
        n += 1;
	}
}
