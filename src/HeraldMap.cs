/*
 * Sets a map marker for clan n: the herald beast in both cases, plus the clan banner when white is
 * true, or the red flag with the beast tinted black otherwise.
 */
using UnityEngine;

public class HeraldMap : MonoBehaviour
{
    [SerializeField] private SpriteRenderer spriteRendererFlag;
    [SerializeField] private SpriteRenderer spriteRendereBanner;

    public void DelayedStart(int n, bool white)
    {
        spriteRendereBanner.sprite = ChessClansKeeper.GetHeraldikBeast(n);
        if (white)
        {
            spriteRendererFlag.sprite = ChessClansKeeper.GetClanBanner(n);
        }
        else
        {
            spriteRendererFlag.sprite = ChessClansKeeper.GetRedFlag();
            spriteRendereBanner.color = Color.black;
        }
    }
}
