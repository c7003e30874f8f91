/*
 * Clicking this object stores figureSex at the shop's active index and hisIndex in
 * Store.SEX_INDEX, then plays a hurt sound.
 */
using UnityEngine;

public class SimplyCry : MonoBehaviour
{
    [SerializeField] ShopController shopController;
    [SerializeField] int hisIndex;
    private void OnMouseDown()
    {
        Store.SEX_INDEX = Store.figureSex[shopController.ACTIVE_INDEX, hisIndex];
        AudioRepository.HurtSound();
    }
}
