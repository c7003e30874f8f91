/*
 * Shows one figure icon inside a battle indicator panel, with a description from the
 * FigureHintNamer on that panel, or hides the panel. The field memored holds whichever icon was
 * last switched on, so each shown call turns that one off before enabling the icon for the new
 * figure. Start seeds memored with the first icon and fetches the namer, and both must be done
 * before the first call.
 */
using UnityEngine;

public class FigureBattleIndicator : MonoBehaviour
{
    [SerializeField] protected GameObject[] figureIcons;
    [SerializeField] protected GameObject indicator;
    protected GameObject memored;

    protected FigureHintNamer figureHintNamer;

    private void Start()
    {
        memored = figureIcons[0];
        figureHintNamer = indicator.GetComponent<FigureHintNamer>();
    }

    public virtual void ShowFigureInterfaceIcon(bool showIcon, Figure fGr, SpecialType sType)
    {
        if (!showIcon)
        {
            // Hiding leaves memored and its icon untouched; they are only swapped on the next
            // shown figure.
            indicator.SetActive(false);
            return;
        }

        memored.SetActive(false);
        figureHintNamer.ChangeDesctription(fGr, sType);
        switch (fGr)
        {
            case Figure.Bishop:
                figureIcons[0].SetActive(true);
                memored = figureIcons[0];
                break;
            case Figure.Knight:
                figureIcons[1].SetActive(true);
                memored = figureIcons[1];
                break;
            case Figure.Rook:
                figureIcons[2].SetActive(true);
                memored = figureIcons[2];
                break;
            case Figure.King:
                figureIcons[3].SetActive(true);
                memored = figureIcons[3];
                break;
            case Figure.Qween:
                figureIcons[4].SetActive(true);
                memored = figureIcons[4];
                break;
            case Figure.Pawn:
                figureIcons[5].SetActive(true);
                memored = figureIcons[5];
                break;
            case Figure.Barricade:
                figureIcons[6].SetActive(true);
                memored = figureIcons[6];
                break;
            // Barricade, Warlock and Hostage all share icon 6 here, so the array needs seven
            // entries.
            case Figure.Warlock:
                figureIcons[6].SetActive(true);
                memored = figureIcons[6];
                break;
            case Figure.Hostage:
                figureIcons[6].SetActive(true);
                memored = figureIcons[6];
                break;
        }

        indicator.SetActive(true);
    }
}
