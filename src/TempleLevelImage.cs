/*
 * Forwards pointer enter and leave on this image to CitadelController.DysplayHint, with true or
 * false and the image's serialized number.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TempleLevelImage : MonoBehaviour,IPointerEnterHandler, IPointerExitHandler
{
    
    [SerializeField] CitadelController citadelController;
    [SerializeField] int imageNumber;
    public void OnPointerEnter(PointerEventData eventData)
    {
        citadelController.DysplayHint(true, imageNumber);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        citadelController.DysplayHint(false,imageNumber);
    }
}
