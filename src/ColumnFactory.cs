/*
 * Pools column foundations and bricks, raises columns on random free pillar spots up to a limit
 * that can grow, and later topples them by side with an on-screen countdown. Start builds both
 * pools, sized from the level's column limit, and gives every brick a random rune material, then
 * lays out the pillars and their free positions. CreateColumn reserves a free position and starts
 * a coroutine that activates a foundation and stacks bricks on it at 1.5-second steps; only when
 * the stack is done is the column added to the left or right list that OverTurnColumns empties.
 * Deactivate is the shared return path for bricks and foundations; returned foundations give their
 * position back to the free list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColumnFactory : MonoBehaviour
{
    [SerializeField] GameObject foundationCubePrefab;
    [SerializeField] GameObject cubePrefab;
    [SerializeField] GameObject pillarPrefab;
    List<ColumnBase> sleepingFoundationScripts;
    List<GameObject> sleepingUsualCubes;
    [SerializeField] Transform anchorColumns;
    GameObject tGo;
    ColumnBase tCb;
    List<Vector3> pillarPositions;
    List<ColumnBase> leftColunms;
    List<ColumnBase> rightColunms;
    /// <summary>
    /// Number of columns placed or still being built; it rises when a build starts and falls when a
    /// build finds no foundation or when columns are toppled.
    /// </summary>
    int columnCounter = 0;
    /// <summary>
    /// On level 0 indexed by Store.TEMPLES[1] + 2: a value of 1 gives index 3 and a limit of 4, or
    /// 6 with the square figure set bonus.
    /// </summary>
    readonly int[] possibleLevelColumnLimits = { 2, 2, 3, 4, 5, 6, 7, 8 };
    /// <summary>
    /// Columns currently allowed; set to 1 on level 0 and raised one at a time by
    /// ChangeColumnLimit, never past levelColumnLimit.
    /// </summary>
    int columnLimit;
    int levelColumnLimit;
    /// <summary>
    /// Bricks alternate between these yaw angles in stacking order, so neighbouring bricks in a
    /// column sit turned 45 degrees to each other.
    /// </summary>
    readonly float[] avaiableRotation = { 45f, 0f };
    string[] generalInfo;
    string tempTimerText;
    [SerializeField] GameObject deckGo;
    TargetsController targetsController;
    Reflector reflector;
    #region Новые цвета

    [Header("Перечислить доступные материалы с рунами")]
    [SerializeField] Material[] avaiableMaterials;
    #endregion Новые цвета

    void Start()
    {
        targetsController = deckGo.GetComponent<TargetsController>();
        reflector = deckGo.GetComponent<Reflector>();
        leftColunms = new List<ColumnBase>();
        rightColunms = new List<ColumnBase>();
        sleepingFoundationScripts = new List<ColumnBase>();
        sleepingUsualCubes = new List<GameObject>();
        SetConstantString();
        levelColumnLimit = SetNewLimit();
        // Foundations are pooled at levelColumnLimit + 4 and bricks at eight per foundation; a
        // limit of 4 gives 8 foundations and 64 bricks.
        for (int i = 0; i < levelColumnLimit + 4; i++) {
            tGo = Instantiate(foundationCubePrefab);
            tGo.transform.SetParent(anchorColumns);
            tCb = tGo.GetComponent<ColumnBase>();
            sleepingFoundationScripts.Add(tCb);
            tGo.SetActive(false);
        }
        for (int i = 0; i < (levelColumnLimit + 4) * 8; i++) {
            tGo = Instantiate(cubePrefab);
            tGo.transform.SetParent(anchorColumns);
            // Each brick keeps the material picked here for its whole lifetime.
            tGo.GetComponent<Brick>().DelayedStart(this, targetsController, ChoseMaterial());
            sleepingUsualCubes.Add(tGo);
            tGo.SetActive(false);
        }
        CreatePillars();
    }

    Material ChoseMaterial()
    {
        int rnd = UnityEngine.Random.Range(0, avaiableMaterials.Length);
        return avaiableMaterials[rnd];
    }

    /// <summary>
    /// Builds the two countdown strings: index 0 is the prefix before the number and index 1 is the
    /// final word; odd Store.LANGUAGE values get the Russian text.
    /// </summary>
    public void SetConstantString() {
        generalInfo = new string[2];
        if (Store.LANGUAGE % 2 == 0)    //английский
        {
            generalInfo[0] = "Wait ";
            generalInfo[1] = "Go!";
        }
        else
        {
            generalInfo[0] = "Ждать ";
            generalInfo[1] = "Вперед!";
        }
    }

    public void ChangeColumnLimit() {
        if (columnLimit < levelColumnLimit) {
            columnLimit++;
        }
    }

    /// <summary>
    /// Returns the level's maximum columns; only level 0 also sets columnLimit, to 1. Levels 13 to
    /// 15 return 8 and leave columnLimit as it is, and any other level returns 0, which leaves
    /// pools of 4 foundations and 32 bricks.
    /// </summary>
    int SetNewLimit() {
        switch (Store.CURRENT_LEVEL)
        {
            case 0:
                columnLimit = 1;
                int squareBonus = 0;
                if (Store.FIGURE_SET_INDEX == 10) //если квадрат
                {
                    squareBonus += 2;
                }
                return possibleLevelColumnLimits[Store.TEMPLES[1] + 2] + squareBonus;
            case 13:
            case 14:
            case 15:
                return 8;
            default:
                return 0;
        }
    }

    public void CreateColumn()
    {
        if (columnCounter < columnLimit)
        {
            int randomPillarIndex = UnityEngine.Random.Range(0, pillarPositions.Count);
            Vector3 pos = pillarPositions[randomPillarIndex];
            bool isRight = false;
            // The side is found by the exact x value 5.8 used for the right pillar row; positions
            // returned through Deactivate come from the foundation's transform, which DelayedStart
            // set to this same value.
            if (pos.x == 5.8f)
            {
                isRight = true;
            }
            StartCoroutine(CreateAnotherColumn(isRight, pos));
            // The position is removed at once so another call can't pick the same spot while the
            // coroutine is still waiting.
            pillarPositions.RemoveAt(randomPillarIndex);
            columnCounter++;
        }
    }

    IEnumerator CreateAnotherColumn(bool rightSide, Vector3 pos)
    {
        int nO = 0;
        // With no foundation left the reservation is undone: the position goes back to the free
        // list and the counter drops again.
        if (sleepingFoundationScripts.Count == 0)
        {
            Debug.Log("Опорные блоки кончились!");
            pillarPositions.Add(pos);
            columnCounter--;
            yield break;
        }
        else
        {
            // Rotation is reset because a returned foundation still holds the tilt it was given by
            // Overturn.
            sleepingFoundationScripts[0].gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
            sleepingFoundationScripts[0].gameObject.SetActive(true);
            sleepingFoundationScripts[0].DelayedStart(rightSide, pos, this);
            ColumnBase tempColumnScript = sleepingFoundationScripts[0];
            sleepingFoundationScripts.RemoveAt(0);
            Vector3 cPos = pos;
            // Waits 1.5 seconds before the first brick and 1.5 seconds after each of the eight, so
            // a full column takes 13.5 seconds to join its side list.
            yield return new WaitForSeconds(1.5f);
            for (int i = 0; i < 8; i++)
            {
                if (sleepingUsualCubes.Count == 0)
                {
                    // When the brick pool is empty that level of the column stays empty, but the
                    // wait still runs.
                    Debug.Log("Обычные блоки кончились!");
                }
                else
                {
                    // Brick i sits 0.502 × (i + 1) above the foundation; from y 1.8 the first is
                    // at 2.302 and the eighth at 5.816.
                    cPos.y = pos.y + 0.502f * (1 + i);
                    sleepingUsualCubes[0].transform.rotation = Quaternion.Euler(new Vector3(0f, avaiableRotation[nO % 2], 0f));
                    sleepingUsualCubes[0].transform.position = cPos;
                    sleepingUsualCubes[0].SetActive(true);
                    sleepingUsualCubes.RemoveAt(0);
                    nO++;
                }
                yield return new WaitForSeconds(1.5f);
            }
            // Columns still being stacked are in neither list, so OverTurnColumns won't topple
            // them even though they count in columnCounter.
            if (rightSide)
            {
                rightColunms.Add(tempColumnScript);
            }
            else
            {
                leftColunms.Add(tempColumnScript);
            }
        }
    }

    IEnumerator DysplayTimer()
    {
        // Shows the wait prefix with 4, 3, 2 and 1 a second apart, then the final word for a
        // second, then clears the text.
        for (int i = 4; i > 0; i--) {
            tempTimerText = generalInfo[0] + i.ToString() + "...";
            reflector.DysplayTimerText(tempTimerText);
            AudioRepository.PlaySound("Bom");
            yield return new WaitForSeconds(1);
        }
        reflector.DysplayTimerText(generalInfo[1]);    //"Вперед"
        AudioRepository.PlaySound("Bom");
        yield return new WaitForSeconds(1);
        reflector.DysplayTimerText("");
    }

    /// <summary>
    /// z 0 topples the left columns, 1 the right and 2 both; any other value only runs the
    /// countdown.
    /// </summary>
    public void OverTurnColumns(int z)
    {
        switch (z)
        {
            case 0:
                ClearColumns(ref leftColunms);
                break;
            case 1:
                ClearColumns(ref rightColunms);
                break;
            case 2:
                ClearColumns(ref leftColunms);
                ClearColumns(ref rightColunms);
                break;
        }
        StartCoroutine(DysplayTimer());
        return;
    }

    void ClearColumns(ref List<ColumnBase> cbs)
    {
        // The counter drops right away so new columns can start while the old ones fall, but their
        // pillar spots come back only when each foundation deactivates, about four seconds later.
        columnCounter -= cbs.Count;
        foreach (ColumnBase item in cbs) {
            item.Overturn();
        }
        cbs.Clear();
    }

    public void Deactivate(GameObject go, int type, ColumnBase cB = null)
    {
        // Type 0 is a foundation and needs its script; any other type is treated as a brick.
        if (type == 0)
        {
            sleepingFoundationScripts.Add(cB);
            pillarPositions.Add(go.transform.position);
        }
        else
        {
            // The check keeps a brick that reaches Deactivate twice from being pooled twice.
            if (!sleepingUsualCubes.Contains(go))
            {
                sleepingUsualCubes.Add(go);
            }
        }
        go.SetActive(false);
    }

    void CreatePillars()
    {
        pillarPositions = new List<Vector3>();
        // Left pillars stand at x -3.8 every 2.2 units from z 8.8; the free column spot above each
        // is at y 1.8 while the pillar itself is at y 0.77.
        for (float i = 8.8f; i < 26.4f; i += 2.2f)
        {
            GameObject pillar = Instantiate(pillarPrefab, new Vector3(-3.8f, 0.77f, i), Quaternion.Euler(new Vector3(-90f, 0f, 0f)));
            pillar.transform.SetParent(anchorColumns);
            Vector3 pillarPos = new Vector3(-3.8f, 1.8f, i);
            pillarPositions.Add(pillarPos);
        }
        // Right pillars at x 5.8 start at z 9.9, half a step off the left row, so the two rows are
        // staggered.
        for (float i = 9.9f; i < 25.3f; i += 2.2f)
        {
            GameObject pillar = Instantiate(pillarPrefab, new Vector3(5.8f, 0.77f, i), Quaternion.Euler(new Vector3(-90f, 0f, 0f)));
            pillar.transform.SetParent(anchorColumns);
            Vector3 pillarPos = new Vector3(5.8f, 1.8f, i);
            pillarPositions.Add(pillarPos);
        }
    }

    /// <summary>
    /// Counts only finished columns that have not yet been toppled.
    /// </summary>
    public int LEFT_COLUMN_COUNT { 
        get => leftColunms.Count; 
    }
    public int RIGHT_COLUMN_COUNT {
        get => rightColunms.Count;
    }
}
