/*
 * Outlines in red whichever IOutlineable object is under the mouse cursor, raycasting from the
 * main camera up to 30 units each physics step, starting two seconds after Start. The last
 * outlined object is kept in previous, so its outline is switched off when the cursor reaches
 * another collider.
 */
using UnityEngine;

/// <summary>
/// Контроллер для контуров, реагирующий на наведение курсора на объект. Висит на объекте на сцене.
/// </summary>
public class OutlineController : MonoBehaviour
{
    private Camera mainCam;
    private bool sleep = true;
    private IOutlineable previous;

    private void Start()
    {
        mainCam = Camera.main;
        Invoke("Wake", 2);
    }

    private void Wake() => sleep = false;

    private void FixedUpdate()
    {
        if (sleep)
            return;


        if (Physics.Raycast(mainCam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, 30))
        {
            IOutlineable tempObj = hit.collider.GetComponent<IOutlineable>();

            if (tempObj != null)
            {
                // Comparing with previous means the outline changes only when the hovered object
                // changes.
                if (tempObj != previous)
                {
                    tempObj.ChangeOutline(true, Color.red);
                    if (previous != null)
                        previous.ChangeOutline(false, Color.red);

                    previous = tempObj;
                }
            }
            else
                if (previous != null)
            {
                previous.ChangeOutline(false, Color.red);
                previous = null;
            }
        }
    }

    public void Check(IOutlineable outlin)
    {
        // Forgets outlin if it is the tracked object, so FixedUpdate will not switch its outline
        // off later.
        if (previous == outlin)
            previous = null;
    }
}
