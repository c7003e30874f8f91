/*
 * Runs one enemy piece: setup, attack and movement animation, trap reactions and removal.
 * DelayedStart must run first, because it wires the look component, outline, EnemyAtack, Utils,
 * player transform, GameManager and fracture repository used by the other methods.
 * CheckOporitunity, StartPatroling and PsychoMovement fill points and timeToMove and set isMoving,
 * while RespectMove sets isRespecting. Update then advances along utils.Bezier until the elapsed
 * time reaches timeToMove and snaps to points[2]. Every removal in this class ends in Execute,
 * which reports to GameManager, spawns fracture effects, notifies the OutlineController and
 * destroys the GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyFigure : MonoBehaviour, IOutlineable, ICanbeAnimated
{
    [SerializeField]
    protected GameObject zObj;
    [SerializeField]
    private TextMesh zObjText;
    [SerializeField]
    protected GameObject bishopFracured;
    [SerializeField]
    private AudioSource turnSound;      // связана  с Фрезой

    protected Figure figure;
    protected SpecialType specialType;
    protected EnemyAtack enemyAtack;
    protected Utils utils;

    protected GameManager gameManager;
    protected FractureRepository fractureRepository;

    /// <summary>
    /// Path nodes from utils.CreatePointsList; Update treats points[2] as the final position.
    /// </summary>
    protected List<Vector3> points;
    /// <summary>
    /// startTime and timeToMove together give Update's progress value, (now − startTime) /
    /// timeToMove, which runs from 0 to 1.
    /// </summary>
    protected float startTime;
    protected float timeToMove;
    protected Transform playerTransform;

    /// <summary>
    /// Update gives isMoving priority, so the isRespecting branch runs only while no regular move
    /// is in progress.
    /// </summary>
    protected bool isMoving;
    protected bool isRespecting;            // активируется только в случае описанном в методе RespectMove
    protected Outline outline;
    protected OutlineController outlineController;
    protected Animator animator;
    /// <summary>
    /// The value written to the animator's NonCombat bool when DelayedAnimationStart fires; each
    /// caller sets it right before its Invoke.
    /// </summary>
    private bool delayedStatusIdle;
    protected ParticleController particleController;
    private ILookChangeable lookChangeable;
    private bool aimedAtHero;            // эта фигура нацелена и готова к атаке
    private bool blownUp;                   // запрет атаки если фигура взорвана

    // свойство отвечает за запрет на совершение линейной атаки если враг становится противником в результате серии разворотов на Фрезе - оба эти флага работают
    // в связке с механикой Фрезы
    // -----------------------------------
    public Powered poweredStatus { get; set; }

    // ключ отвечает за перемещения без атак после разворота на фрезе
    // ----------------------------------
    private bool disappear;            // ключ, активируется, если нужно удалить фигуру после разворота на Фрезе

    // ключ задействован в механизме Psycho
    // -------------------------------------------------
    private bool isPsycho;
    public bool ISPSYCHO
    {
        set { isPsycho = value; }
    }
    // -------------------------------------------------
    private string leaveMeSound = "LeaveMeMale";
    public int LEAVE_ME_SOUND
    {
        // Only 1 switches to the female clip; any other value leaves the current name unchanged,
        // so the setter never switches back to male.
        set
        {
            if (value == 1)
            {
                leaveMeSound = "LeaveMeFemale";
            }
        }
    }
    public Animator ANIMATOR
    {
        get    {return   animator;}
        // NonCombat is set to whether zObj is currently active, and it is applied after a random
        // delay of 0 to 0.8 s, so pieces do not all start together.
        set  
        { animator = value;
            if (zObj.activeSelf)
            {
                delayedStatusIdle=true;
                Invoke("DelayedAnimationStart", Random.Range(0f, 0.8f));
            }
            else
            {
                delayedStatusIdle=false;
                Invoke("DelayedAnimationStart", Random.Range(0f, 0.8f));
            }
        }
    }
    public GameObject SELECTED
    {
        set { }
    }
    // ---------------------------------
    public virtual void HideZ()
    {
        // A later ANIMATOR assignment reads zObj's active state to choose the NonCombat value.
        zObj.SetActive(false);
    }
    //--------------------------
    public virtual void FigureCombat()
    {
        if (animator != null)
        {
            delayedStatusIdle = false;
            Invoke("DelayedAnimationStart", Random.Range(0f, 0.8f));
        }
    }
    public void UpdateTextIndicator(string anotherText, Color clr)
    {
        zObjText.text = anotherText;
        zObjText.color = clr;
    }
    // -----------------------------
    public virtual  void DelayedStart(Figure fG, EnemyAtack enemyA, Utils uT, Transform pT, GameManager gM,FractureRepository frRep, OutlineController oC,ParticleController pC)
    {
        // The look component is asked first. When it is EnemyLookOneSet, it assigns ANIMATOR back
        // through ICanbeAnimated during this call, and that setter reads zObj.
        lookChangeable = GetComponent<ILookChangeable>();
        lookChangeable.ChangePlayersLook(fG);

        particleController = pC;

        figure = fG;
        outlineController = oC;

        // added outline
        outline = gameObject.AddComponent<Outline>();
        // The outline is created disabled, red and 3 wide; ChangeOutline turns it on and changes
        // its colour.
        outline.OutlineMode = Outline.Mode.OutlineAll;
        outline.OutlineColor = Color.red;
        outline.OutlineWidth = 3.0f;
        outline.enabled = false;
        // ------------------------


        enemyAtack = enemyA;
        utils = uT;
        points = new List<Vector3>();
        playerTransform = pT;
        gameManager = gM;
        fractureRepository = frRep;
    }

    // ------------------------
    public void ChangeOutline(bool Activate, Color clr)
    {
      // Keeps the outline and the GameManager interface icon in step; it needs the outline that
      // DelayedStart created.
      outline.enabled = Activate;
      outline.OutlineColor = clr;
      gameManager.ShowFigureInterfaceIcon(Activate, figure,specialType);
    }

    // --------------Удаление фигуры в случае её захвата игроком и отправки в таблицу БАН
    public virtual void Execute(DeactivateStatus ds)
    {
        // The ChangeFilth flag is true for kills by player, brick, projectile, grenade and lava,
        // and false for falling off and filth pickup; the disappear status skips ChangeFilth. The
        // fracture flag is true only for projectile and grenade kills.
        if (ds == DeactivateStatus.outOfBorder)   // unit вывалился за край
        {
            gameManager.ChangeFilth(figure, false);
            gameManager.DestroyBlack(figure,2);            // нет звука, т.к. отрицательный бонус будет уже после его падения

            fractureRepository.Activate(transform.position, false);
        }
        else if (ds == DeactivateStatus.killedByPlayer || ds == DeactivateStatus.killedByBrick)      // игрок ударил сзади и фигура была уничтожена
        {
            
            gameManager.ChangeFilth(figure, true);
           
            fractureRepository.Activate(transform.position, false);
            CleanseCoruption();
        }
        else if (ds == DeactivateStatus.playerReciveFlith)       // игрок схватил чёрную фигуру, произошло изымание частицы получение урона частицей, удаление фигуры
        {
            gameManager.ChangeFilth(figure, false);

            fractureRepository.Activate(transform.position, false);
            CleanseCoruption();
        }
        else if (ds == DeactivateStatus.killedByProjectile)      // игрок ударил фигуру крыской. Изымается чистая частица, удаляется фигура
        {
            gameManager.ChangeFilth(figure, true);
            gameManager.DestroyBlack(figure,0);                    // с взрывным звуком

            fractureRepository.Activate(transform.position, true);
            CleanseCoruption();
        }
        else if (ds == DeactivateStatus.killedByGrenade)           // убито с гранаты. экспоуд прартикл. Вычитание чистых частиц, начисление 2 очков
        {
            // blownUp is set first so any later CheckOporitunity returns false. A piece that was
            // already aimed at the hero is removed from the attack count.
            blownUp = true;
            if (aimedAtHero) { gameManager.DecreaseNumberOfAttacks(); }

            gameManager.ChangeFilth(figure, true);
           
            particleController.ExpodeParticle(transform.position, 0);
            gameManager.DestroyBlack(figure,0);          // со взрывным звуком

            fractureRepository.Activate(transform.position, true);
            CleanseCoruption();
        }
        else if (ds == DeactivateStatus.killedByLava)      // убито с лавы без взрыва. Вычитание чистых частиц, начисление 2 очков
        {
            gameManager.ChangeFilth(figure, true);
            
            gameManager.DestroyBlack(figure,1);      // без взрывного звука

            fractureRepository.Activate(transform.position, false);
            CleanseCoruption();
        }
        else if (ds == DeactivateStatus.disappear)  // фигура бесследно исчезла после спуска с Фрезы (следствие последующих разворотов)
        {
            fractureRepository.Activate(transform.position, false);
            gameManager.DestroyBlack(figure,1);      // без взрывного звука
            CleanseCoruption();

        }

        // These three steps run for every status, including any status matching no branch. Unity
        // destroys the object only at the end of the frame.
        gameManager.ShowFigureInterfaceIcon(false,figure,specialType);
        outlineController.Check(this);
        Destroy(gameObject);
    }

    private void CleanseCoruption()
    {
        // Only kings release this particle; every other figure does nothing here.
        if (figure == Figure.King) { particleController.EspecialParticleRelease(transform.position, 0, 3.0f); }
    }
    // ------------------
    public Figure FIGURE { get { return figure; } }
    public SpecialType SPECIAL
    {
        get { return specialType; }
        set { specialType = value; }
    }

    // -----------------проверка на возможность атаковать игрока со стороны врага метод возвращает истину в случае, если атака назначена, то есть ждет играющих фигур
    public virtual bool CheckOporitunity(Vector2 black, Vector2 player, int attackNumber)
    {
        // On success, EnemyAtack has also queued this cell in its onRemove list. timeToMove is
        // clamped or stretched (0.3 becomes 0.5, and 1.0 becomes 1.3), and the attack starts after
        // attackNumber × 0.5 s, so attack number 3 starts after 1.5 s.
        if (blownUp) { return false; }
       
        if (enemyAtack.CanAtackPlayer(figure, black, player))
        {
            bool clearance;   // это только заглушка
            points = utils.CreatePointsList(transform.position, playerTransform.position, out timeToMove, out clearance);
            if (timeToMove < 0.5f) { timeToMove = 0.5f; }
            else { timeToMove *= 1.3f; }
            Invoke("AttackAnimation", attackNumber*0.5f);
            aimedAtHero = true;
            return true;
        }
        return false;
    }

    private void AttackAnimation()
    {
        startTime = Time.time;
        isMoving = true;
        if (animator != null)
        {
            transform.LookAt(points[2], Vector3.up);
            animator.SetBool("Idling", false);
            // timeToMove equals 0.5 only when the clamp applied, because the other branch always
            // yields at least 0.65.
            if (timeToMove == 0.5f) { animator.SetTrigger("Use"); }
        }
    }
    // --------------------------

    public void StartPatroling(Vector3 destination)
    {
        // Unlike an attack, the move starts immediately, with a 1.4 factor instead of 1.3; an
        // unclamped patrol lasts at least 0.7 s.
        bool clearance;   // это только заглушка (переменная нужна для другого переключателя
        points = utils.CreatePointsList(transform.position, destination, out timeToMove, out clearance);
        if (timeToMove < 0.5f) { timeToMove = 0.5f; }
        else { timeToMove *= 1.4f; }       // врагам добавляется прирост длительности. По другому они ездят очень быстро
        startTime = Time.time;
        if (animator != null)
        {
            transform.LookAt(points[2], Vector3.up);
            animator.SetBool("Idling", false);
        }
        isMoving = true;
    }

    // ---------------------
    public void Update()
    {
        if (isMoving)
        {
            // For example, with startTime 10 and timeToMove 2, at time 11 the progress is 0.5,
            // halfway along the curve.
            float timecourse = (Time.time - startTime) / timeToMove;
            if (timecourse >= 1.0f)
            {
              
                isMoving = false;
                transform.position = points[2];
                turnSound.Play();                     //связано с Фрезой
                if (animator != null) { animator.SetBool("Idling", true); } //РЕКТИФИКАЦИЯ

                //исциление после атаки   
                if (isPsycho) { isPsycho = false; }
            }
            else
            {
                transform.position = utils.Bezier(timecourse, points);
            }
        }
        else if (isRespecting) 
        {
            float timecourse = (Time.time - startTime) / timeToMove;
            if (timecourse >= 1.0f)
            {
                //если фигура должна исчезнуть
                if (disappear) 
                {
                    Execute(DeactivateStatus.killedByLava);
                } 
                else
                {
                    transform.position = points[2];
                    isRespecting = false;
                }           
            }
            else
            {
                transform.position = utils.Bezier(timecourse, points);
            }
        }
    }

    // --------------------------
    public void RespectMove(int shiftX, bool moveLeft, bool dis)
    {
        // Slides sideways in cells of 1.1 units at 0.15 s per cell: left by shiftX+1 cells, right
        // by 8−shiftX cells. For shiftX=2, left is 3.3 units in 0.45 s and right is 6.6 units in
        // 0.9 s. timeToMove is not clamped here.
        isRespecting = true;
        startTime = Time.time;
        Vector3 destination = transform.position;
  
        if (moveLeft)
        {
            destination.x -= (shiftX + 1)* 1.1f;
            timeToMove = (shiftX + 1)*0.15f;
        }
        else
        {
            destination.x += (7 - shiftX + 1)  * 1.1f;
            timeToMove = (7 - shiftX + 1)*0.15f;
        }

        // Stored now and read only when the slide finishes in Update.
        disappear = dis;
        points = utils.CreatePointsList(transform.position, destination);

    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // poweredStatus builds up: none becomes energy or flith, the opposite line then makes it
        // both, and repeating the same line or hitting either line when already both changes
        // nothing.
        if (other.gameObject.CompareTag("Projectile"))
        {
            Execute(DeactivateStatus.killedByProjectile);
        }
        else if (other.gameObject.CompareTag("TrapEnergy"))      // взаимодействие с чистой линией
        {
            particleController.EspecialParticleRelease(transform.position, 2, 3.0f);
            if (poweredStatus == Powered.none) { poweredStatus = Powered.energy; }
            else if (poweredStatus == Powered.flith) { poweredStatus = Powered.both; }
        }
        else if (other.gameObject.CompareTag("TrapFlith"))     // взаимодействие с грязной линией
        {
            particleController.EspecialParticleRelease(transform.position, 1, 3.0f);
            if (poweredStatus == Powered.none) { poweredStatus = Powered.flith; }
            else if (poweredStatus == Powered.energy) { poweredStatus = Powered.both; }
        }
        else if (other.gameObject.CompareTag("SpearMill"))
        {
            // Outside a psycho attack the piece is removed from the pending-attack count, and in
            // every case it is then destroyed as a projectile kill.
            AudioRepository.LaugtherSound();
            if (isPsycho) { Debug.Log("Фигура попала на фрезу при психической атаке или Развоении"); }
            else { gameManager.DecreaseNumberOfAttacks(); }
            Execute(DeactivateStatus.killedByProjectile);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("TrapSpike"))
        {
            AudioRepository.LaugtherSound();
            // The attack count drops only when the piece is neither sliding nor psycho;
            // destruction happens in every case.
            if (!isRespecting)   // если фигура не в процессе перемещения на фрезе, то она попала и её нужно исключить из атакующих
            {
                if (isPsycho) { Debug.Log("Фигура попала на шипы при психической атаке"); }
                else { gameManager.DecreaseNumberOfAttacks(); }
             }   
            Execute(DeactivateStatus.killedByProjectile);
        }
       
    }
    // -----------------------

    private void OnMouseDown()
    {
        // One click consumes a ready curse by resetting CURSE_READY; otherwise the piece only
        // plays its voice line.
        if (gameManager.CURSE_READY)
        {
            gameManager.SendCurse(transform.position, this);
            gameManager.CURSE_READY = false;
        }
        else
        {
            AudioRepository.PlaySound(leaveMeSound);
        }
    }
    // ---------------анимация смерти
    public void FigureDead()
    {
       
        if (animator != null)
        {
            // Random.Range with int arguments excludes the maximum, so Death receives 1, 2 or 3.
            int order = Random.Range(1, 4);
            animator.SetInteger("Death", order);
        }
        else
        {
            Execute(DeactivateStatus.disappear);
        }
    }
    // ------------------------
    public void DeffredDisapper()
    {
        // Runs the same teardown as FigureDead's no-animator path.
        Execute(DeactivateStatus.disappear);
    }

    // ---------------------
    public void FigureNonCombat()
    {
        if (animator != null)
        { delayedStatusIdle = true;
            Invoke("DelayedAnimationStart", Random.Range(0f, 0.8f));
        }
    }
    // --------------------
    private void DelayedAnimationStart()
    {
        // delayedStatusIdle is read when the invoke fires, so several quick calls all apply the
        // most recent value.
        animator.SetBool("NonCombat", delayedStatusIdle);
    }
    // -------------------------
    public void PsychoMovement(Vector3 targetPosition)
    {
        // Follows the attack timing (a 0.5 s minimum or a 1.3 factor) but starts at once, without
        // the Use trigger or setting aimedAtHero.
        bool clearance;   // это только заглушка
        points = utils.CreatePointsList(transform.position, targetPosition, out timeToMove, out clearance);
        if (timeToMove < 0.5f) { timeToMove = 0.5f; }
        else { timeToMove *= 1.3f; }
        startTime = Time.time;
        isMoving = true;
        if (animator != null)
        {
            transform.LookAt(points[2], Vector3.up);
            animator.SetBool("Idling", false);
        }
    }
}
