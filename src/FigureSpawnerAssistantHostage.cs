/*
 * Spawns figures like its base class but turns every eighth request into a hostage. The hostage is
 * handed the floating-text spawner along with its position.
 */
using UnityEngine;


public class FigureSpawnerAssistantHostage : FigureSpamerAssistant
{
    [Tooltip("Указать ссылку на контроллер всплывающего текста для Славы")]
    [SerializeField] private FlithTextSpamer flithTextSpamer;

    /// <summary>
    /// Incremented before the test, so calls 8, 16, 24 and so on produce a hostage and all others
    /// produce a random enemy.
    /// </summary>
    private int figureCounter;

    private void Start()
    {
        // The text pool of five entries is prepared only when the reference was assigned in the
        // inspector.
        if (flithTextSpamer != null)
        {
            flithTextSpamer.DelayedStart(hideColor: false, howMany: 5);
        }

    }

    public override void PrepareFigureSpam(int xFigure, float zPos)
    {
        figureCounter++;
        if (figureCounter % 8 == 0)
        {
            simpleSpawner.HostageSpam(xFigure, zPos, Figure.Hostage, flithTextSpamer);
            return;
        }
        base.PrepareFigureSpam(xFigure, zPos);

    }
}
