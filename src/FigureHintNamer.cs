/*
 * Sets the hint label to the figure's name, a space, and then the special-type name, both looked
 * up in the Store.instanse dictionaries.
 */
using UnityEngine;
using UnityEngine.UI;

public class FigureHintNamer : MonoBehaviour
{
    [SerializeField]
    private Text figureName;

    public void ChangeDesctription(Figure fGr,SpecialType sType)
    {
        figureName.text =  Store.instanse.DIC_FNAMES[fGr] + " " + Store.instanse.DIC_SPECIAL[sType];
    }
}
