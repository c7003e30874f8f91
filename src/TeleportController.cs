/*
 * Teleports the player forward along its column. StartTeleport plays the departure effect, hides
 * the player and picks the landing row. Teleport moves the player 1.5 s later. A further second
 * later, PlayerAppear shows the player, records the shift, clears figures on the skipped rows and
 * finishes the move.
 */
using UnityEngine;

public class TeleportController : MonoBehaviour
{
    [SerializeField]
    private GameObject teleportParticleprefab;

    private PlayersLook playerLook;
    private Player player;
    private Vector3 finalPostion;

    [SerializeField]
    private SimpleSpawner simpleSpawner;

    [SerializeField]
    private GameObject playerGO;

    private float linesToMove = 5;
    private float derrivatedLinesToMove;

    void Start()
    {
        player = playerGO.GetComponent<Player>();
        playerLook = playerGO.GetComponent<PlayersLook>();
        if (Store.FIGURE_SET_INDEX == 11)
        {
            linesToMove = 7;
        }
    }

    public void StartTeleport(Vector3 startPos)
    {
        if (simpleSpawner.HERO_ON_BUTTON)
        {
            simpleSpawner.ButtonLeaving();
        }

        GameObject explosionParts = Instantiate(teleportParticleprefab, startPos, Quaternion.identity);
        AudioRepository.PlaySound("Teleport");
        Destroy(explosionParts, 1.5f);

        playerLook.SHOW_RENDERER = false;

        CalculateLinesToMove();

        finalPostion = startPos;
        // The z step is 1.1 per row, so 4 rows move the player 4.4 units.
        finalPostion.z += derrivatedLinesToMove * (1.0f + 0.1f);

        Invoke(nameof(Teleport), 1.5f);
    }

    /// <summary>
    /// Выявление возможного пространства перемещения
    /// </summary>
    private void CalculateLinesToMove()
    {
        int positon = player.XPOS;

        // Searches from the farthest row back toward row 1 for the first cell in the player's
        // column that is empty or not a Barricade. Example: with a limit of 5, a barricade on row
        // 5 and a pawn on row 4, the result is 4. If every row is a barricade, the previous value
        // stays.
        for (int i = (int)linesToMove; i > 0; i--)
        {
            if (simpleSpawner.ENEMY_FIGURES[positon, i] == null)
            {
                derrivatedLinesToMove = i;
                return;
            }
            else
            {
                if (simpleSpawner.ENEMY_FIGURES[positon, i].FIGURE != Figure.Barricade)
                {
                    derrivatedLinesToMove = i;
                    return;
                }
            }
        }
    }

    private void Teleport()
    {
        player.transform.position = finalPostion;

        Destroy(Instantiate(teleportParticleprefab, finalPostion, Quaternion.identity), 1.2f);

        Invoke(nameof(PlayerAppear), 1f);
    }

    private void PlayerAppear()
    {
        playerLook.SHOW_RENDERER = true;

        player.SHIFT_Z = (int)derrivatedLinesToMove;

        RemoveFigures();

        player.AfterMove();
    }

    private void RemoveFigures()
    {
        // Rows from 0 up to one below the landing row are cleared in all columns; the landing row
        // itself is left.
        for (int i = 0; i < derrivatedLinesToMove; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                if (simpleSpawner.ENEMY_FIGURES[j, i] != null)
                {
                    simpleSpawner.ENEMY_FIGURES[j, i].Execute(DeactivateStatus.disappear);
                }
            }
        }
    }
}
