/*
 * Gives one road renderer its sprite and material, and a sorting order six above the given base so
 * the road draws over that base.
 */
using UnityEngine;

public class RoadController : MonoBehaviour
{
    [SerializeField] private SpriteRenderer roadSpriteRenderer;
    public void DelayedStart(Sprite st, int sOrdr, Material currentMaterial)
    {
        roadSpriteRenderer.sprite = st;
        roadSpriteRenderer.sortingOrder = sOrdr + 6;
        roadSpriteRenderer.material = currentMaterial;
        
    }
}
