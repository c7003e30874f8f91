using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a pool of seven support towers, each sent down one lane position from the given list.
/// </summary>
public class SupportSpawner : MonoBehaviour
{
    [Tooltip("Сама белая башня поддержки")]
    [SerializeField] GameObject whiteTowerPrefab;

    [Tooltip("Просто якорь для сбора в иерархии")]
    [SerializeField] Transform anchor;

    [SerializeField] GameObject deckGo;
    SimpleSpawner simpleSpawner;
    ParticleController particleController;

    Absorber absorber;

    List<WhiteTower> towersScripts;

    float zEndPosition = 7.7f; //нормальная координата
    float delay; // это специально для расчётов сколько нужно ждать белой башне
    void Start()
    {
        simpleSpawner = deckGo.GetComponent<SimpleSpawner>();
        particleController = deckGo.GetComponent<ParticleController>();
        absorber = GetComponent<Absorber>();
        towersScripts = new List<WhiteTower>();

        // Set 5 uses a longer lane, so towers travel to z 9.9 instead of 7.7.
        if (Store.FIGURE_SET_INDEX == 5) zEndPosition = 9.9f; // Стражи - знамения

        for (int a = 0; a < 7; a++)
        {
            GameObject go = Instantiate(whiteTowerPrefab,new Vector3(0,7,0),Quaternion.identity);
            go.transform.SetParent(anchor);
            WhiteTower wT = go.AddComponent<WhiteTower>();
            go.tag = "Projectile";
            wT.DStart(this, simpleSpawner, zEndPosition, absorber); // передаём ссылочку для обратной связи и передачи обратно
            towersScripts.Add(wT);
            go.SetActive(false);
        }
    }
    public void CallMinions(List<float> tmp) // список убитых фигурок - в White Future контроллер движения не хранит список, это успешнее делает этот класс
    {
        Invoke("D_Sound", 5f);
        StartCoroutine(CallSupport(tmp));
    }

    /// <summary>
    /// Launches one tower every 0.5 seconds. More than seven entries exhaust the pool and
    /// RemoveAt(0) throws.
    /// </summary>
    IEnumerator CallSupport(List<float> sPs)
    {
        for (int a = 0; a < sPs.Count; a++)// количество положительных очков но доступных для использования только при бонусной линии (на которой стоит Сила Поддержки) точно итоговый счётчик
        {
            towersScripts[0].gameObject.transform.position = new Vector3(0, 7, 0); // кидаем куда нужно
            towersScripts[0].gameObject.SetActive(true);
            // The wait is set so that all towers start moving together, e.g. with 4 towers the
            // third (a=2) waits 4-1-4 = -1.
            delay = sPs.Count - (a * 0.5f) - 4;
            towersScripts[0].DelayedStart(sPs[a],delay);
            towersScripts.RemoveAt(0); // удаляем башенку из списка спящих
            yield return new WaitForSeconds(0.5f);
        }
    }
    public void PlaceSound()
    {
        AudioRepository.PlaySound("MoveHero");
    }
    /// <summary>
    /// The effect is shown at the spot where the tower stopped before it goes back into the pool.
    /// </summary>
    public void DeactivateTower(WhiteTower wTowr)
    {
        Vector3 pos = wTowr.transform.position;
        pos.y = 1.6f;
        particleController.DysplaySupportEffect(pos);
        towersScripts.Add(wTowr); // возвращаем в список спящих
        wTowr.gameObject.SetActive(false);
    }
    private void D_Sound()
    {
        AudioRepository.PlaySound("DeactivateSupport");
    }
}
