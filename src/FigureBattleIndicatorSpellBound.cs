/*
 * Variant of the battle indicator that gives Warlock and Hostage their own icons and lets a
 * SpellboundController fill in extra detail for the figure before the panel is shown.
 */
using UnityEngine;

public class FigureBattleIndicatorSpellBound : FigureBattleIndicator
{
    [SerializeField] private SpellboundController spellboundController;

    public override void ShowFigureInterfaceIcon(bool showIcon, Figure fGr, SpecialType sType)
    {
        // Hiding returns before FillIndicator, so the controller is only updated for shown
        // figures.
        if (!showIcon)
        {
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
            // Unlike the base class, Warlock uses icon 7 and Hostage icon 8, so figureIcons needs
            // nine entries here.
            case Figure.Warlock:
                figureIcons[7].SetActive(true);
                memored = figureIcons[7];
                break;
            case Figure.Hostage:
                figureIcons[8].SetActive(true);
                memored = figureIcons[8];
                break;
        }


        // Runs on every shown call, including figures without a case above, after the icon and
        // description are set and before the panel is made visible.
        spellboundController.FillIndicator(fGr);
        indicator.SetActive(true);
    }
}
