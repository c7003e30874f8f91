using UnityEngine;

/// <summary>
/// Close-up of one shop figure: the figure under the mouse is selected, the other figures of its
/// set are turned off and the virtual camera of its place is turned on, until it is released.
/// </summary>
public class ShopCameraMover : MonoBehaviour
{
    [Tooltip("Виртуальные камеры крупного плана, по одной на место фигуры в наборе")]
    [SerializeField] private GameObject[] figureCameras;
    private SimpleAmazon selectedAmazon;
    private SimpleAmazon[] neighbours;
    private int cameraIndex;

    /// <summary>
    /// Does nothing while another figure is selected. The figure is selected at once, so its own
    /// exit no longer undoes the close-up; only its second click releases it.
    /// </summary>
    public void TryTurnOff(int hisIndex, SimpleAmazon amazon)
    {
        if (selectedAmazon != null) return;
        selectedAmazon = amazon;
        amazon.SELECTED = true;
        // Only the set on show is active, so its figures are the active ones under this carrier.
        neighbours = GetComponentsInChildren<SimpleAmazon>();
        foreach (SimpleAmazon sA in neighbours)
        {
            if (sA != amazon) sA.gameObject.SetActive(false);
        }
        cameraIndex = hisIndex;
        figureCameras[cameraIndex].SetActive(true);
    }

    /// <summary>
    /// Gives the set back its figures and the camera its overview; nothing to do if no figure is
    /// selected.
    /// </summary>
    public void TurnOnNeighbours()
    {
        if (selectedAmazon == null) return;
        selectedAmazon.SELECTED = false;
        foreach (SimpleAmazon sA in neighbours)
        {
            sA.gameObject.SetActive(true);
        }
        figureCameras[cameraIndex].SetActive(false);
        selectedAmazon = null;
    }
}
