/*
 * A hostage enemy figure that never attacks, and whose removal usually costs the player instead of
 * rewarding them. DelayedStart gives it a random look and a hidden red outline, and stores the
 * shared services. AdditionalInfo must also be called before Execute, because the penalty paths
 * use the hunter, camera, targets controller and text spawner it stores. Execute applies the
 * penalty that matches the deactivation reason, then destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Hostage : EnemyFigure
{
    [SerializeField] GameObject[] possibleLook = null;

    private PlayerHunter playerHunter;
    private Camera mainCam;
    private TargetsController targetsController;
    private FlithTextSpamer flithTextSpamer;


    public override void DelayedStart(Figure fG, EnemyAtack enemyA, Utils uT, Transform pT, GameManager gM, FractureRepository frRep,
        OutlineController oC, ParticleController pC)
    {
        ChooseRandomLook();

        particleController = pC;
        figure = fG;
        outlineController = oC;
        // The outline is created red and disabled; Execute later passes this figure to
        // outlineController.Check before destroying it.
        outline = this.gameObject.AddComponent<Outline>();
        outline.OutlineMode = Outline.Mode.OutlineAll;
        outline.OutlineColor = Color.red;
        outline.OutlineWidth = 3f;
        outline.enabled = false;

        enemyAtack = enemyA;
        utils = uT;
        points = new List<Vector3>();
        playerTransform = pT;
        gameManager = gM;
        fractureRepository = frRep;
    }

    public void AdditionalInfo(PlayerHunter pH, Camera mC, TargetsController tC, FlithTextSpamer fTs)
    {
        playerHunter = pH;
        mainCam = mC;
        targetsController = tC;
        flithTextSpamer = fTs;
        LEAVE_ME_SOUND = 1;
    }

    private void ChooseRandomLook()
    {
        // Needs a non-empty possibleLook in which each look has an Animator. Random.Range with
        // ints excludes the upper bound, so choice is 0 to Length-1 and fur is 0 or 1.
        int choice = Random.Range(0, possibleLook.Length);
        possibleLook[choice].SetActive(true);
        animator = possibleLook[choice].GetComponent<Animator>();
        int fur = Random.Range(0, 2);
        animator.SetInteger("Variant", fur);
        // Variant 1 also lowers the chosen look to a local height of -0.12.
        if (fur == 1)
        {
            Vector3 temp = possibleLook[choice].transform.localPosition;
            temp.y = -0.12f;
            possibleLook[choice].transform.localPosition = temp;
        }

    }

    /// <summary>
    /// Always false, so the hostage never finds an attack opportunity.
    /// </summary>
    public override bool CheckOporitunity(Vector2 black, Vector2 player, int attackNumber)
    {
        return false;

    }

    /// <summary>
    /// Each status picks its own mix of penalty, board removal and fracture effect, and a status
    /// not listed here goes straight to the shared cleanup below. Leaving the board costs 150
    /// glory. The killing statuses cost 5 through HostageWasKilled, and disappear costs nothing. A
    /// grenade kill also plays the explosion particle.
    /// </summary>
    public override void Execute(DeactivateStatus ds)
    {
        if (ds == DeactivateStatus.outOfBorder)
        {
            LostHostage();
            gameManager.DestroyBlack(figure, 2);
            fractureRepository.Activate(this.transform.position, false);
        }
        else if (ds == DeactivateStatus.killedByPlayer || ds == DeactivateStatus.killedByBrick)
        {
            HostageWasKilled();
            Debug.Log("Думал это недопустимо");
            fractureRepository.Activate(this.transform.position, false);
        }
        else if (ds == DeactivateStatus.playerReciveFlith)
        {
            Debug.Log("Думал это недопустимо");
            HostageWasKilled();
            fractureRepository.Activate(this.transform.position, false);
        }
        else if (ds == DeactivateStatus.killedByProjectile)
        {
            HostageWasKilled();
            gameManager.DestroyBlack(figure, 0);
            fractureRepository.Activate(this.transform.position, true);
        }
        else if (ds == DeactivateStatus.killedByGrenade)
        {
            HostageWasKilled();
            particleController.ExpodeParticle(this.transform.position, 0);
            gameManager.DestroyBlack(figure, 0);
            fractureRepository.Activate(this.transform.position, true);
        }
        else if (ds == DeactivateStatus.killedByLava)
        {
            HostageWasKilled();
            gameManager.DestroyBlack(figure, 1);
            fractureRepository.Activate(this.transform.position, false);
        }
        else if (ds == DeactivateStatus.disappear)
        {
            fractureRepository.Activate(this.transform.position, false);
            gameManager.DestroyBlack(figure, 1);
        }

        // Runs for every status: it hides the figure's interface icon, updates the outline
        // controller, and then destroys this object.
        gameManager.ShowFigureInterfaceIcon(false, figure, specialType);
        outlineController.Check(this);
        Destroy(gameObject);
    }

    private void HostageWasKilled()
    {
        // The -5 is shown as floating text at the hostage's screen position and reported through
        // Observer.OnRecieveAttack, the same event the infected case in SpecialFigureController
        // uses for its -10.
        int damage = -5;
        playerHunter.CreateFloatingScore(damage, mainCam.WorldToScreenPoint(this.transform.position));
        Observer.OnRecieveAttack(damage);
    }


    private void LostHostage()
    {
        // Takes 150 glory points and shows "-150" through the text spawner.
        targetsController.AddSomeGloryPoints(-150);
        flithTextSpamer.DysplayFlithText("-" + 150.ToString());
    }

}
