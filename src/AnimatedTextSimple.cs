/*
 * Shows a phrase as a row of pooled single-character UI objects, each animated by its own
 * SymbolAnimated component. Start fills a pool of inactive symbols. DysplayPhrase works out a
 * centred starting x, and ChooseType then reveals the symbols either one by one through a
 * coroutine or all at once. Symbols are taken from the front of sleepingSymbols and come back to
 * its end through AddToSleep when their sleep timer fires, so the list works as a queue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimatedTextSimple : MonoBehaviour
{
    private char[] symbols;
    /// <summary>
    /// Extra gap in units between neighbouring symbols, set by ChooseType for each animation type.
    /// </summary>
    private int betweenSybols;
    private int symbolWidth = 40;
    private int leftSymbolXpos;//координата x для отображаемого первого символа
    [SerializeField] private GameObject[] prefabSymbol;
    [SerializeField] private float delayBetweenSymbols = 0.06f;
    [SerializeField] private Transform transformCanvas;
    [SerializeField] private Vector2 centerOfInscription = new Vector2(0, 300);
    [SerializeField] private int sybbolPoolLimit = 60;// лимит количества символов которые могут быть созданы, нужно выбирать исходя из предполагаемых размеров отрезков текста
    private AnStatus anStatus = AnStatus.bounce;
    private AnStatus[] possibeleStatues = new AnStatus[]{AnStatus.bounce,AnStatus.departure,AnStatus.increasing,AnStatus.inPoint, AnStatus.pushApartX, AnStatus.wiggle};
    /// <summary>
    /// Starts far enough in the past that the first call passes the four-second cooldown in
    /// DysplayPhrase.
    /// </summary>
    private float lastCallTime = -5.0f;
    // когда заканчивается время свойства SymbolAnimated активный символ добавляется в этот список и из активного списка удаляется 
    private List<SymbolAnimated> sleepingSymbols;

    private void Start()
    {
        sleepingSymbols = new List<SymbolAnimated>();
        for (int i = 0; i < sybbolPoolLimit; i++)
        {
            // The parity of Store.LANGUAGE picks one of the first two prefabs, so the whole pool
            // is built from one prefab chosen at start.
            GameObject go = Instantiate(prefabSymbol[Store.LANGUAGE % 2]);
            go.GetComponent<RectTransform>().SetParent(transformCanvas);
            SymbolAnimated symbolAnimated = go.GetComponent<SymbolAnimated>();
            // Gives the symbol a way back into this pool when its sleep timer fires.
            symbolAnimated.ReportTo(this);
            sleepingSymbols.Add(symbolAnimated);
            go.SetActive(false);
        }
    }

    public void DysplayPhrase(string phrase, float delay = 1, AnStatus aS = AnStatus.inPoint)
    {
		// Calls that come less than four seconds after the last accepted one are dropped without
		// any effect.
		if (Time.time - lastCallTime < 4.0f)
		{
            return;
		}

		lastCallTime = Time.time;
        anStatus = aS;
        symbols = new char[phrase.Length];

        for (int i = 0; i < phrase.Length; i++)
        {
            symbols[i] = phrase[i];
        }

        // Even length, e.g. 4 symbols of width 40 with no gap and centre x 0, gives 0 - (0 + 80 +
        // 0 - 20) = -60, so the symbol centres are -60, -20, 20 and 60.
        if (phrase.Length % 2 == 0)
        {
            //отступ от центра на половину символа плюс модуль разделяющих символов умноженный на половину длины слова минус 1 умноженный на модуль разделяющих симоволов относительно вторгого центрального символа
            leftSymbolXpos = (int)centerOfInscription.x - ((betweenSybols / 2) + ((phrase.Length / 2) * symbolWidth) + ((phrase.Length / 2) - 1) * betweenSybols - symbolWidth / 2);//от центра сдвигаем на половину длины мдоуля символа минус 1 модуль *
        }
        else
        {
            // Odd length puts the middle symbol on the centre: 5 symbols of width 40 with no gap
            // give 0 - 2 * 40 = -80, then -40, 0, 40 and 80.
            leftSymbolXpos = (int)centerOfInscription.x - ((phrase.Length / 2) * (symbolWidth + betweenSybols));
        }

        // The delay is scaled by Time.timeScale before it reaches the symbols' sleep timers.
        ChooseType(phrase.Length, delay * Time.timeScale);
    }

    private void ChooseType(int phraseLength, float neededDelay)
    {
        switch (anStatus)
        {
            // none has no statements, so it shares the bounce branch and is typed one by one.
            case AnStatus.none:

            case AnStatus.bounce:
            case AnStatus.pushApartX:
            case AnStatus.increasing:
                betweenSybols = 0;
                StartCoroutine(TypeSybols(phraseLength, neededDelay));
                break;
            case AnStatus.wiggle:
                betweenSybols = -2;
                InstantlyTypeSymbols(phraseLength, neededDelay);
                break;
            case AnStatus.departure:
                betweenSybols = 0;
                InstantlyTypeSymbols(phraseLength, neededDelay);
                break;
            case AnStatus.inPoint:
                betweenSybols = 0;
                InstantlyTypeSymbols(phraseLength, neededDelay);
                break;
        }
    }

    /// <summary>
    /// Reveals one symbol every d = delayBetweenSymbols seconds. Symbol i starts at i * d and
    /// sleeps after d * (L - i) + 0.3 + (d * L + 0.3) * neededDelay, so all symbols fall asleep
    /// together. With L 5, d 0.06 and neededDelay 1, symbol 0 sleeps at 1.2, and symbol 4 starts at
    /// 0.24 and sleeps 0.96 later, also at 1.2.
    /// </summary>
    private IEnumerator TypeSybols(int phraseLength, float neededDelay)
	{
        for (int i = 0; i < phraseLength; i++)
        {
            sleepingSymbols[0].gameObject.SetActive(true);
            // The pause between bounces is d * L, the time the whole phrase takes to appear.
            sleepingSymbols[0].DelayedStart(new Vector2(leftSymbolXpos, (int)centerOfInscription.y), delayBetweenSymbols * phraseLength, anStatus, centerOfInscription, (delayBetweenSymbols * (phraseLength - i) + .3f + (delayBetweenSymbols * phraseLength + 0.3f) * neededDelay));
            leftSymbolXpos += symbolWidth + betweenSybols;
            sleepingSymbols[0].gameObject.GetComponent<TMPro.TMP_Text>().text = symbols[i].ToString();
            // A phrase must not be longer than the number of symbols still sleeping, or indexing
            // element 0 throws.
            sleepingSymbols.RemoveAt(0);
            yield return new WaitForSeconds(delayBetweenSymbols);
        } 
    }

    /// <summary>
    /// Activates every symbol in the same frame, and all of them get the same sleep time of
    /// neededDelay + 1 seconds.
    /// </summary>
    private void InstantlyTypeSymbols(int phraseLength, float neededDelay)
    {
        for (int i = 0; i < phraseLength; i++)
        {
            sleepingSymbols[0].gameObject.SetActive(true);
            sleepingSymbols[0].DelayedStart(new Vector2(leftSymbolXpos, (int)centerOfInscription.y), delayBetweenSymbols * phraseLength, anStatus, centerOfInscription,  (neededDelay + 1));
            leftSymbolXpos += symbolWidth + betweenSybols;
            sleepingSymbols[0].gameObject.GetComponent<TMPro.TMP_Text>().text = symbols[i].ToString();
            sleepingSymbols.RemoveAt(0);
        }
    }

    /// <summary>
    /// Called from SymbolAnimated when its sleep timer fires: the symbol goes to the back of the
    /// queue and stays hidden until it is reused.
    /// </summary>
    public void AddToSleep(SymbolAnimated sa)
	{
        sleepingSymbols.Add(sa);
        sa.gameObject.SetActive(false);
	}
}
