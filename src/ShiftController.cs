/*
 * Offers the player a one-column sideways move. DisplayShiftButtons places a button and an arrow
 * marker next to the player for each neighbouring row-0 cell that is empty or holds anything but a
 * Barricade; at the board edges only the inward neighbour is tested. ActivateShift hides them and
 * moves the player. When no move is possible, control goes straight back through GiveMoveToPlayer,
 * so the turn never waits on a button that is not shown.
 */
using UnityEngine;

public class ShiftController : MonoBehaviour
{
    [SerializeField]
    private GameObject shiftLeftButton;

    [SerializeField]
    private GameObject shiftRightButton;

    [SerializeField]
    private GameObject arrowIndicatorLeft;

    [SerializeField]
    private GameObject arrowIndicatorRight;

    private RectTransform rectTransformLeft;
    private RectTransform rectTransformRight;

    [SerializeField, Tooltip("Указать ссылку на игрока")]
    private GameObject playerObj;

    private Transform playerTransform;

    private Player playerScrirp;


    [SerializeField, Tooltip("Указать ссылку на доску")]
    private GameObject deckGo;

    private Camera cameraMain;
    private SimpleSpawner simpleSpawner;
    private GameManager gameManager;

    // Start is called before the first frame update
    void Start()
    {
        cameraMain = Camera.main;
        simpleSpawner = deckGo.GetComponent<SimpleSpawner>();
        gameManager = deckGo.GetComponent<GameManager>();
        playerScrirp = playerObj.GetComponent<Player>();
        playerTransform = playerObj.GetComponent<Transform>();
        rectTransformLeft = shiftLeftButton.GetComponent<RectTransform>();
        rectTransformRight = shiftRightButton.GetComponent<RectTransform>();
    }

    public void DisplayShiftButtons(bool show)
    {
        // Counts how many buttons were shown; zero triggers the hand-back at the end.
        int counter = 0;
        if (!show)
        {
            Deactivate();
            return;
        }

        // Both buttons start from the player's screen position; the Vector2 keeps only x and y.
        Vector2 buttonPos = cameraMain.WorldToScreenPoint(playerTransform.position);

        switch (playerScrirp.XPOS)
        {
            case 0:
                // Null is tested first, so FIGURE is read only on an occupied cell. An empty cell
                // or any non-Barricade figure lets the move through.
                if (simpleSpawner.ENEMY_FIGURES[1, 0] ==  null)
                {
                    DysplayRight(buttonPos);
                    counter++;
                }
                else if (simpleSpawner.ENEMY_FIGURES[1, 0].FIGURE != Figure.Barricade)
                {
                    DysplayRight(buttonPos);
                    counter++;
                }
                break;

            case 7:
                if (simpleSpawner.ENEMY_FIGURES[6, 0] == null)
                {
                    DysplayLeft(buttonPos);
                    counter++;
                }
                else if (simpleSpawner.ENEMY_FIGURES[6, 0].FIGURE != Figure.Barricade)
                {
                    DysplayLeft(buttonPos);
                    counter++;
                }
                break;

            default:
                // XPOS is 1–6 here, so both XPOS + 1 and XPOS - 1 are on the board.
                if (simpleSpawner.ENEMY_FIGURES[playerScrirp.XPOS + 1, 0] == null)
                {
                    DysplayRight(buttonPos);
                    counter++;
                }
                else if (simpleSpawner.ENEMY_FIGURES[playerScrirp.XPOS + 1, 0].FIGURE != Figure.Barricade)
                {
                    DysplayRight(buttonPos);
                    counter++;
                }

                if (simpleSpawner.ENEMY_FIGURES[playerScrirp.XPOS - 1, 0] == null)
                {
                    DysplayLeft(buttonPos);
                    counter++;
                }
                else if (simpleSpawner.ENEMY_FIGURES[playerScrirp.XPOS - 1, 0].FIGURE != Figure.Barricade)
                {
                    DysplayLeft(buttonPos);
                    counter++;
                }

                break;
        }

        if (counter == 0)
        {
            Debug.Log("Проблемка");
            gameManager.GiveMoveToPlayer();
        }
    }

    public void ActivateShift(bool right)
    {
        // Leaving a button cell is reported before the move, while XPOS is still the old column.
        if (simpleSpawner.HERO_ON_BUTTON)
        {
            simpleSpawner.ButtonLeaving();
        }

        DisplayShiftButtons(false);

        if (right)
        {
            // Columns stay within 0–7; a press at the edge moves nothing.
            if (playerScrirp.XPOS < 7)
                playerScrirp.ChangePosition(new Vector2(1, 0), 0);
        }
        else if (playerScrirp.XPOS > 0)
        {
            playerScrirp.ChangePosition(new Vector2(-1, 0), 0);
        }
    }

    private void DysplayLeft(Vector2 pos)
    {
        // Offsets are in pixels from the player's screen point: the left button goes 130 left and
        // 75 up, the right one 120 right and 75 up.
        pos.x -= 130;
        pos.y += 75;
        rectTransformLeft.position = pos;

        // The arrow sits at height 1.8 in the player's local space, shifted 0.2 toward its side
        // and 0.2 back in z.
        Vector3 pos3 = playerScrirp.transform.localPosition;
        pos3.y = 1.8f;
        pos3.x -= 0.2f;
        pos3.z -= 0.2f;
        arrowIndicatorLeft.transform.localPosition = pos3;

        arrowIndicatorLeft.SetActive(true);
        shiftLeftButton.SetActive(true);
    }

    private void DysplayRight(Vector2 pos)
    {
        pos.x += 120;
        pos.y += 75;
        rectTransformRight.position = pos;

        Vector3 pos3 = playerScrirp.transform.localPosition;
        pos3.y = 1.8f;
        pos3.x += 0.2f;
        pos3.z -= 0.2f;
        arrowIndicatorRight.transform.localPosition = pos3;

        arrowIndicatorRight.SetActive(true);
        shiftRightButton.SetActive(true);
    }

    /// <summary>
    /// Hides both buttons and both arrows regardless of which were shown.
    /// </summary>
    private void Deactivate()
    {
        arrowIndicatorLeft.SetActive(false);
        arrowIndicatorRight.SetActive(false);
        shiftLeftButton.SetActive(false);
        shiftRightButton.SetActive(false);
    }
}
