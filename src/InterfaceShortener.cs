/*
 * Hides parts of the level interface on Start according to Store.CURRENT_LEVEL. It only
 * deactivates objects, so any block it does not hide keeps the state it has in the scene.
 */
using UnityEngine;

public class InterfaceShortener : MonoBehaviour
{
    [SerializeField]
    private GameObject inventoryPanel;
    [SerializeField]
    private GameObject corruptionBlock;
    [SerializeField]
    private GameObject purifyBlock;
    [SerializeField]
    private GameObject comboBlock;
    private void Start()
    {
        switch (Store.CURRENT_LEVEL)
        { 
            case 1:
            case 2:
                {
                    inventoryPanel.SetActive(false);
                    corruptionBlock.SetActive(false);
                    purifyBlock.SetActive(false);
                    break;
                }
            case 3:
            case 4:
                {
                    corruptionBlock.SetActive(false);
                    purifyBlock.SetActive(false);
                    comboBlock.SetActive(false);
                    break;
                }
            // Level 0 leaves every block as placed. Any level not listed, such as 5 or a negative
            // value, hides only the purify and combo blocks.
            case 0:
                break;
            default: 
                {
                    purifyBlock.SetActive(false);
                    comboBlock.SetActive(false);
                break;
                }


        }
    }
}
