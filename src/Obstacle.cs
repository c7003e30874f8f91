/*
 * Enemy figure that only stores its references and a hidden red outline. Its hiding and combat
 * methods do nothing, and CheckOporitunity always reports no chance to attack.
 */
using UnityEngine;

public class Obstacle : EnemyFigure
{
    public override void DelayedStart(Figure fG, EnemyAtack enemyA, Utils uT, Transform pT, GameManager gM, FractureRepository frRep, OutlineController oC, ParticleController pC)
    {
        particleController = pC;
        figure = fG;
        outlineController = oC;
        // The outline is created here, drawn on all parts at width 3, and stays off until it is
        // enabled.
        outline = gameObject.AddComponent<Outline>();
        outline.OutlineMode = Outline.Mode.OutlineAll;
        outline.OutlineColor = Color.red;
        outline.OutlineWidth = 3.0f;
        outline.enabled = false;

        enemyAtack = enemyA;
        utils = uT;

        points = new System.Collections.Generic.List<Vector3>();
        gameManager = gM;
        fractureRepository = frRep;
    }

   

    public override void HideZ()
    {
    }

    public override void FigureCombat()
    {
    }

    public override bool CheckOporitunity(Vector2 black, Vector2 player, int attackNumber)
    {
        return false;
    }
}
