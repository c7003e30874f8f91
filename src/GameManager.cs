/*
 * Runs the turn loop of a board battle. DelayedStart gathers components from this object, the
 * controllers carrier and the player, sets the filth tables for the level, and schedules
 * GiveMoveToPlayer. That method finds the player's reachable cells, keeps them in tt and blinks
 * them from a coroutine; the chosen move arrives through ActivateMoving. CheckButtonPress and then
 * GiveMoveToCPU let each enemy figure try an attack. When the attack count is zero, or later falls
 * to zero through DecreaseNumberOfAttacks, control passes to a psychic attack, then boss
 * activation, then bifurcation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{

    [SerializeField] private GameObject prefabTank;
    [SerializeField] private GameObject[] prefabEnchanterProjectiles;
    [Tooltip("Отвечает за визуализацию получения уменьшения скверны")]
    [SerializeField] private FlithTextSpamer flithTextSpamer;
    [Tooltip("По умолчанию здесь назначен фейк так, включение и выключение которого не дает результата")]
	[SerializeField] private GameObject goTank;
    [SerializeField] private GameObject curseSwordObj;
	[SerializeField] private GameObject playerGO;
	[SerializeField] private Transform anchorForEnchanterProjectile;
	[Tooltip("Предположительно будет носить основые контроллеры Боевых способностей в одном месте")]
	[SerializeField] private GameObject controllersCarrier;

	/// <summary>
	/// cagesScripts is read again from SimpleSpawner on every player turn, and tt holds that turn's
	/// reachable cells; the coroutine and ChangeBlinkingStatus index cagesScripts with tt, so both
	/// must come from the same turn.
	/// </summary>
	protected Cage[,] cagesScripts;
	protected List<Vector2> tt;
		        
    /// <summary>
    /// Counts the enemy figures that reported an attack in the current CPU turn;
    /// DecreaseNumberOfAttacks counts it back down.
    /// </summary>
    protected int numberOfAtack;
    protected bool gameEnded;
        
	/// <summary>
	/// Filth added when ChangeFilth runs without decrease, for example 33 for a King. Lookups use
	/// the indexer, so any figure passed in must be a key. A value of 0 means no change and no
	/// text.
	/// </summary>
	private Dictionary<Figure, int> filthIncremets = new Dictionary<Figure, int>
        {
            { Figure.Pawn, 2 }, { Figure.Bishop, 2 }, { Figure.Knight, 2 }, { Figure.Qween, 2 },
            { Figure.Rook, 2 }, { Figure.King, 33 }, { Figure.Trappo, 15 }, { Figure.Barricade, 0}, { Figure.Warlock, 33 },
            { Figure.Hostage, 0 },{ Figure.Pillar, 30 }
		};

        /// <summary>
        /// Filth removed when ChangeFilth runs with decrease set, looked up the same way as the
        /// increment table.
        /// </summary>
        private Dictionary<Figure, int> filthDecrements = new Dictionary<Figure, int>
        {
            { Figure.Pawn, 1 }, { Figure.Bishop, 1 }, { Figure.Knight, 1 }, { Figure.Qween, 1 },
            { Figure.Rook, 1 }, { Figure.King, 20 }, { Figure.Barricade, 0 }, { Figure.Warlock, 20 },
            { Figure.Hostage, 0 },{ Figure.Pillar, 30 }
        };
        

        private bool canAtack;
		private bool curseReady;
		protected bool isBlinking;

        protected TargetsController targetsController;
        protected Searching searching;
		protected SimpleSpawner simpleSpawner;
		protected EnemyAtack enemyAtack;
		protected Reflector reflector;
		protected ParticleController particleController;
		private Filth filth;
		protected FigureBattleIndicator figureBattleIndicator;
		private OutlineController outlineController;
        private CurseSword curseSwordScript;
		private RageController rageController;
        private ColumnFactory columnFactory;
        private PsychicAttackController psychicAttackController;
        private BossSpamer bossSpamer;
        private Player player;
        private PlayerHunter playerHunter;
        private SpecialFigureController currentSpecial;
        private bool secondChance;

        protected CameraMoverSimple cameraMoverSimple;

        /// <summary>
        /// Setting false plays a sound and shows the reflector text before storing; setting true
        /// only stores. TakeSecondChance clears the flag silently.
        /// </summary>
        public bool SECOND_CHANCE
        {
            get { return secondChance; }
            set
            {
                if (!value)
                {
                    AudioRepository.PlaySound("LastLine");
                    reflector.GuardinAngelText();
                }
                secondChance = value;
            }
        }

        public void TakeSecondChance()
        {
            secondChance = false;
        }

        public SpecialFigureController CURRENT_SPECIAL {set{ currentSpecial = value; }}

        public bool IS_BLINKING
        {
            get { return isBlinking; }
        }
       public bool CURSE_READY 
        {
            get { return curseReady; }
            // While the curse is ready the outline controller is off, and the reverse when it is
            // not. Every non-null enemy figure has its outline switched to the same flag with one
            // fixed colour. The loops use the array's own bounds, so any grid size is covered.
            set {
                if (value)
                {
                    outlineController.enabled = false;
                }
                else
                {
                    outlineController.enabled = true;
                }

				EnemyFigure[,] enFigs = simpleSpawner.ENEMY_FIGURES;
				int rightEnd = enFigs.GetUpperBound(0);
				int bottEnd = enFigs.GetUpperBound(1);
				for (int i = enFigs.GetLowerBound(0); i <= rightEnd; i++)
					for (int j = enFigs.GetLowerBound(1); j <= bottEnd; j++)
					{
						EnemyFigure enemyFigure = enFigs[i, j];
						if (enemyFigure != null)
						{
							enemyFigure.ChangeOutline(value, new Color(0.745f, 0.9019f, 0.0117f, 1f));
						}
					}


                curseReady = value; }
        }

		/// <summary>
		/// Places the sword above the target at a fixed height of 5, enables it and restarts it
		/// with the enemy grid and the struck figure. The player's turn is handed back after 2.5 s
		/// through Invoke, which finds the method by its name string.
		/// </summary>
		public void SendCurse(Vector3 position, EnemyFigure ef)
		{
            Vector3 pos = position;
            pos.y = 5f;
            curseSwordObj.transform.position = pos;
			curseSwordObj.SetActive(true);
            curseSwordScript.ReStart(simpleSpawner.ENEMY_FIGURES, ef);

			Invoke("GiveMoveToPlayer", 2.5f) ;
		}

		public bool GameEnded
		{
			get { return gameEnded; }
			set { gameEnded = value; }
		}

        public bool CAN_ATACK
        {
            get { return canAtack;}
            set { canAtack = value;  }
        }


        /// <summary>
        /// n picks the sound and whether the bonus-kill event fires. 0 plays DestroyBlack and fires
        /// it. 1 plays RespectBreak and fires it. 2 plays RespectBreak only. Any other value does
        /// nothing.
        /// </summary>
        public void DestroyBlack(Figure fG, int n = 0)
        {
            if (n == 0)
            {
                AudioRepository.PlaySound("DestroyBlack");
                Observer.OnEnemyKilledByBonus(fG);
            }
            else if (n == 1)
            {
				AudioRepository.PlaySound("RespectBreak");
				Observer.OnEnemyKilledByBonus(fG);
			}
            else if (n == 2)
            {
                AudioRepository.PlaySound("RespectBreak");
            }
        }
        

		/// <summary>
		/// All components are fetched first, because the reflector and targets setup and
		/// CallBlackMinion come after and use them; CallBlackMinion passes player and
		/// particleController on.
		/// </summary>
		public virtual void DelayedStart()
		{
			tt = new List<Vector2>();
			targetsController = GetComponent<TargetsController>();
			searching = GetComponent<Searching>();
			simpleSpawner = GetComponent<SimpleSpawner>();
			enemyAtack = GetComponent<EnemyAtack>();
			reflector = GetComponent<Reflector>();
			particleController = GetComponent<ParticleController>();
			filth = GetComponent<Filth>();
			cameraMoverSimple = GetComponent<CameraMoverSimple>();
			figureBattleIndicator = GetComponent<FigureBattleIndicator>();
			outlineController = GetComponent<OutlineController>();
            curseSwordScript = curseSwordObj.GetComponent<CurseSword>();
            rageController = controllersCarrier.GetComponent<RageController>();
            columnFactory = controllersCarrier.GetComponent<ColumnFactory>();
            psychicAttackController = controllersCarrier.GetComponent<PsychicAttackController>();
            bossSpamer = controllersCarrier.GetComponent<BossSpamer>();

            player = playerGO.GetComponent<Player>();
            playerHunter = playerGO.GetComponent<PlayerHunter>();

            reflector.DelayedStart();
            targetsController.DelayedStart();

            // On an easy game no tank is made here, so goTank keeps the object assigned in the
            // inspector until GiveMoveToPlayer finds no moves and calls CallBlackMinion.
            if (!Store.EASE_GAME)
            {
				CallBlackMinion();
			}

            FlithControl();                        

			// Runs after FlithControl, which may replace the tables. On levels 1 to 4 this puts 8
			// back into the zeroed Trappo entry.
			if (Store.FIGURE_SET_INDEX == 6)	// если Крысолов
			{
				filthIncremets[Figure.Trappo] = 8;	//страшилка уведомляет о том, что Крысолов присылает воров
			}
			Invoke("GiveMoveToPlayer", 2.5f);
		}

		/// <summary>
		/// Each call instantiates a new tank and overwrites goTank, hands it the player, the
		/// projectile anchor and prefabs, this manager and the particle controller, then leaves it
		/// inactive until GiveMoveToPlayer enables it.
		/// </summary>
		private void CallBlackMinion()
		{
			goTank = Instantiate<GameObject>(prefabTank);
			goTank.GetComponent<EnchanterTimer>().GiveFoundation(player, anchorForEnchanterProjectile, prefabEnchanterProjectiles, this, particleController);
			goTank.SetActive(false);
		}

        private void FlithControl()
        {
			// Levels 1 to 4 zero every amount, so ChangeFilth neither changes filth nor shows text
			// there. Level 0 and levels 5 and up keep the default tables.
			if (Store.CURRENT_LEVEL > 0 && Store.CURRENT_LEVEL < 5)
			{
				// ChangeFilth indexes the dictionary directly, so these tables keep every key of the
				// first ones, Hostage and Pillar included.
				filthIncremets = new Dictionary<Figure, int>
				{
					{ Figure.Pawn, 0 }, { Figure.Bishop, 0 }, { Figure.Knight, 0 }, { Figure.Qween, 0 },
					{ Figure.Rook, 0 }, { Figure.King, 0 }, { Figure.Trappo, 0 }, { Figure.Barricade, 0}, { Figure.Warlock, 0 },
					{ Figure.Hostage, 0 },{ Figure.Pillar, 0 }
				};
				filthDecrements = new Dictionary<Figure, int>
				{
					{ Figure.Pawn, 0 }, { Figure.Bishop, 0 }, { Figure.Knight, 0 }, { Figure.Qween, 0 },
					{ Figure.Rook, 0 }, { Figure.King, 0 }, { Figure.Barricade, 0 }, { Figure.Warlock, 0 },
					{ Figure.Hostage, 0 },{ Figure.Pillar, 0 }
				};

				flithTextSpamer.DelayedStart(true, 40);
			}
            else
            {
				flithTextSpamer.DelayedStart(false, 40);

				if (Store.FIGURE_SET_INDEX == 16)  //если это глыбы, то они могут использоваться для переклассификации
				{
					// This replaces the whole increment table, so it lists every key of the first
					// one: the warlock counts as a king, hostages and pillars as before.
					filthIncremets = new Dictionary<Figure, int>
				{
					{ Figure.Pawn, 1 }, { Figure.Bishop, 1 }, { Figure.Knight, 1 }, { Figure.Qween, 1 },
					{ Figure.Rook, 1 }, { Figure.King, 20 }, { Figure.Trappo, 15 }, { Figure.Barricade, 0}, { Figure.Warlock, 20 },
					{ Figure.Hostage, 0 },{ Figure.Pillar, 30 }
				};
				}
			}
		}

		/// <summary>
		/// ChangeBlinkingStatus(false) resets every highlight to 0. Clearing isBlinking ends the
		/// coroutine only when it next wakes, up to 0.5 s later.
		/// </summary>
		public void StopBlinking()
		{
			ChangeBlinkingStatus(false);
			isBlinking = false;
		}

		public void RemoveTank()
		{
			particleController.EnchanterDissapear(goTank.transform.position);
			goTank.SetActive(false);
		}


		/// <summary>
		/// Turns a target cell into a move offset. The row is scaled by -1.1, so row 3 gives -3.3.
		/// The column offset is target minus player column: with the player at 4 and target 2 it is
		/// -2, and equal columns give 0. The comparison truncates x, but the offset keeps the
		/// float.
		/// </summary>
		public virtual void ActivateMoving(Vector2 vtr)
		{
			float newYpos = vtr.y * -1f * 1.1f;
			float newXpos = 0f;
			if ((int)vtr.x < player.XPOS)
			{
				newXpos = player.XPOS - vtr.x;
				newXpos *= -1f;
			}
            else if ((int)vtr.x > player.XPOS)
			{
                newXpos = vtr.x - player.XPOS;
            }

			RemoveTank();
			// The camera follows only when ChangePosition returns more than 5, the target row is
			// not 0 and the player is not RESPECTFUL.
			if (player.ChangePosition(new Vector2(newXpos, newYpos), (int)vtr.y) > 5f)
			{
				if (vtr.y != 0f && !player.RESPECTFUL)
				{
					cameraMoverSimple.HeroMoves();
                }
			}
		}


        /// <summary>
        /// Does nothing once the game has ended. When the camera needs an accent, only the accent
        /// starts and no move is offered on this call.
        /// </summary>
        public virtual void GiveMoveToPlayer()
        {                        
            if (gameEnded)
                return;

			if (cameraMoverSimple.ACCENT_NEED)
			{
				cameraMoverSimple.StartMakingAccent();
			}
            else
            {

                simpleSpawner.InterActWithColliders(false);
                if (!rageController.RAGE) //если настали времена гнева, то позволительно будет атаковать игрока несколько раз за ход
                {
                    canAtack = true;
                }
                goTank.SetActive(true);
                tt.Clear();
                cagesScripts = gameObject.GetComponent<SimpleSpawner>().CAGES;
                            
                // tt is replaced by the list Searching returns; the Clear above empties only the
                // old list.
                tt = searching.avaiableCoordinates(player.FIGURE, player.XPOS);
                if (tt.Count != 0)
                {
                    isBlinking = true;
                    // Each reachable cell is told its own array position before blinking starts.
                    foreach (Vector2 v in tt)
                    {
                        cagesScripts[(int)v.x, (int)v.y].PosInArray = v;
                    }
                    StartCoroutine(HighlightPossibleMoves());
                }
                else
                {
                    // No reachable cells: on a retreat the targets controller gets a 0.5 s delay,
                    // otherwise an easy game spawns and enables a fresh tank. Both paths play
                    // laughter and raise the punish level.
                    if (Store.RETREAT)  //при маневировании предотвращается слишком поспешное мельтешение
                    {
                        targetsController.DELAY = 0.5f;
                    }
                    else
                    {
						//если игроку некуда ходить, то на этот случай всё равно должен быть черный пешка, чтобы позволить себя съесть
                        if (Store.EASE_GAME)
                        {
							CallBlackMinion();
							goTank.SetActive(true);
						}
                    }
                    AudioRepository.PlaySound("Laughter");
                    playerHunter.IncreasePunishLevel();
                }
            }
                        
        }

		/// <summary>
		/// The highlight value rises 1, 2, 3 and so on every 0.5 s and goes to every cell in tt;
		/// isBlinking is checked once per wake.
		/// </summary>
		protected IEnumerator HighlightPossibleMoves()
		{
			int highlight = 1;
			ChangeBlinkingStatus(true);
			while (isBlinking)
			{
				foreach (Vector2 v in tt)
				{
					cagesScripts[(int)v.x, (int)v.y].Highlight(highlight);
				}
				highlight++;
				yield return new WaitForSeconds(0.5f);
			}
		}

		/// <summary>
		/// Sets the blinking flag on every cell in tt, and when turning it off also puts each cell
		/// back to highlight 0.
		/// </summary>
		protected void ChangeBlinkingStatus(bool blinkStatus)
		{
			foreach (Vector2 v in tt)
			{
				cagesScripts[(int)v.x, (int)v.y].IS_BLINKING = blinkStatus;
			}

			if (!blinkStatus)
			{
				foreach (Vector2 v in tt)
				{
					cagesScripts[(int)v.x, (int)v.y].Highlight(0);
				}
			}
		}

        /// <summary>
        /// If the hero stands on a button the wheels run first and the CPU turn waits 2.2 s;
        /// otherwise it starts at once.
        /// </summary>
        public void CheckButtonPress()
        {
            if (simpleSpawner.HERO_ON_BUTTON)
            {
                simpleSpawner.ActivateWheels();

				Invoke(nameof(GiveMoveToCPU), 2.2f);
			}
            else
            {
                GiveMoveToCPU();
            }
        }
               
		/// <summary>
		/// A column is created before the scan. The scan covers a fixed 8 by 8 grid. Each figure
		/// receives the current count as its attacker index, so three attackers get 0, 1 and 2 and
		/// the count ends at 3. midVector holds the player's column and row 0.
		/// </summary>
		public virtual void GiveMoveToCPU()
		{
            columnFactory.CreateColumn();
            Vector2 midVector = new Vector2(player.XPOS, 0f);
            numberOfAtack = 0;
            for (int i = 0; i < 8; i++)
                for (int j = 0; j < 8; j++)
                {
                    if (simpleSpawner.ENEMY_FIGURES[i, j] != null)
                    {
                        if (simpleSpawner.ENEMY_FIGURES[i, j].CheckOporitunity(new Vector2(i, j), midVector, numberOfAtack))
                        {
                            numberOfAtack++;
                        }
                    }
                }

            // With no attackers the special-action chain starts at once; otherwise the enemy
            // attack step runs and the chain waits for DecreaseNumberOfAttacks.
            if (numberOfAtack == 0)
            {
                PossiblePsychoAttack();
            }
            else
            {
                enemyAtack.RemoveBlackFigureFromArray();
            }

        }

        /// <summary>
        /// PSYCHO takes the psychic attack, else WARLOCK activates the boss, else bifurcation runs
        /// on currentSpecial, which must have been set through CURRENT_SPECIAL first.
        /// </summary>
        private void PossiblePsychoAttack()
        {
            if (SturmModificator.PSYCHO)
            {
                psychicAttackController.StartAttack(simpleSpawner.ENEMY_FIGURES, simpleSpawner.CAGES, player.XPOS);
            }
            else
            {
                PossibleBossActivities();
            }
        }

        public void PossibleBossActivities()
        {
            if (SturmModificator.WARLOCK)
            {
                bossSpamer.BossActivation();
            }
            else
            {
                PossibleBifurcation();
            }
        }

        public void PossibleBifurcation()
        {
            currentSpecial.StartBifurcation(simpleSpawner.ENEMY_FIGURES, simpleSpawner.CAGES);
        }


        /// <summary>
        /// Called once per finished attack. With a count of 3 the third call reaches 0 and, unless
        /// the game has ended, moves on to the special-action chain.
        /// </summary>
        public void DecreaseNumberOfAttacks()
        {
            numberOfAtack--;
            if (numberOfAtack <= 0)
            {
                if (!gameEnded)
                {
                    PossiblePsychoAttack();                  
                }
            }
        }

        public int NUMBER_OF_ATACKS { get { return numberOfAtack; } }

        /// <summary>
        /// An amount of 0 skips everything. A decrease subtracts the amount, raises the
        /// clear-corruption event and shows "-n"; an increase adds it and shows "+n" with no event,
        /// for example "+33" for a King under the default table.
        /// </summary>
        public void ChangeFilth(Figure fG, bool decrease = false)
        {
            if (decrease)
            {
				if(filthDecrements[fG] > 0)
				{
					filth.StartFilthChange(-filthDecrements[fG]);
					Observer.OnClearCorruption(filthDecrements[fG]);
					flithTextSpamer.DysplayFlithText("-" + filthDecrements[fG].ToString());
				}				
            }
            else
            {
				if (filthIncremets[fG] > 0)
				{
					filth.StartFilthChange(filthIncremets[fG]);
					flithTextSpamer.DysplayFlithText("+" + filthIncremets[fG].ToString());
                }               
            }
        }

        /// <summary>
        /// Always removes exactly 1, whatever the tables hold.
        /// </summary>
        public void ClearFlithWithBlessing()
        {
            filth.StartFilthChange(-1);
			flithTextSpamer.DysplayFlithText("-1");
        }


        public void PossibleEndGame()
        {
            
        }

		/// <summary>
		/// Blinking stops first so the cells are reset. gameEnded then makes GiveMoveToPlayer and
		/// DecreaseNumberOfAttacks do nothing. Level 0 ends as infinityDefeat and any other level
		/// as tutorialDefeat.
		/// </summary>
		public void EndGameActivity()
		{
			StopBlinking();
			canAtack = false;
			gameEnded = true;
			AudioRepository.PlaySound("Laughter");

            if (Store.CURRENT_LEVEL == 0)
            {
				targetsController.EndLevel(EndGameType.infinityDefeat);
			}
			else
            {
				targetsController.EndLevel(EndGameType.tutorialDefeat);
			}

		}

		public void ShowFigureInterfaceIcon(bool showIcon, Figure fGr, SpecialType sType)
		{
			figureBattleIndicator.ShowFigureInterfaceIcon(showIcon, fGr, sType);
		}

		public FigureBattleIndicator FIGURE_BATTLE_INDICATOR { set { figureBattleIndicator = value; } }

		/// <summary>
		/// Only the two win types move the camera through Win; every other status goes through
		/// Defeat. Both use the player's column.
		/// </summary>
		public virtual void EndGameCameraMoving(EndGameType status)
		{
            if (status == EndGameType.infinityWin || status == EndGameType.tutorialWin)
            {
				cameraMoverSimple.Win(new Vector2Int(0, player.XPOS));
			}
            else
            {
				cameraMoverSimple.Defeat(new Vector2Int(0, player.XPOS));
			}			
		}

	}
