/*
 * Keeps run-wide gameplay statistics in one persistent component. Callers fire the static On...
 * methods, each of which invokes a static UnityEvent. The first Observer to wake subscribes
 * private TakeAccount handlers that bump slots in its counter arrays. Every accessor and handler
 * goes through instanse, so an Observer must have run Awake before any of them is called, or a
 * NullReferenceException follows. The events are static and only the first instance subscribes, so
 * each event is counted once even if more Observer objects appear in later scenes.
 */
using UnityEngine;
using UnityEngine.Events;

public class Observer : MonoBehaviour
{
	
	public static Observer instanse;
	private int currentRevilations;
	
	private int[] modes = new int[4];
	private int[] heroKilledFigures = new int[9];
	/// <summary>
	/// Slot meanings, as set by the handlers below: 0 lines traversed, 1 total health replenished,
	/// 2 total corruption cleared, 3 column kills, 4 total QweenDown amount, 5 attacks received.
	/// </summary>
	private int[] otherCounter = new int[6];
	/// <summary>
	/// Sized to match the 23 entries of DIC_BONUS, and the figure arrays match the 9 entries of
	/// DIC_FIGURES. Adding a key without growing the array makes its handler throw
	/// IndexOutOfRangeException.
	/// </summary>
	private int[] bonusUsedIndexes = new int[23];
	private int[] bonusKilledFigures = new int[9];

	public static UnityEvent<int> RecieveAttack = new UnityEvent<int>();
	public static UnityEvent TraversedLine = new UnityEvent();
	public static UnityEvent<int> ReplenishHealth = new UnityEvent<int>();
	public static UnityEvent<int> ClearCorruption = new UnityEvent<int>();
	public static UnityEvent KillingByColumn = new UnityEvent();
	public static UnityEvent<WeaponType> BonusUsed = new UnityEvent<WeaponType>();
	public static UnityEvent<Figure> EnemyKilledByPlayer = new UnityEvent<Figure>();
	public static UnityEvent<Figure> EnemyKilledByBonus = new UnityEvent<Figure>();
	public static UnityEvent HeroKilledKing = new UnityEvent();
	public static UnityEvent HeroFinishedMovement = new UnityEvent();

	private void Awake()
	{
		// Only the first instance subscribes. A later Awake leaves the static events alone, so
		// handlers are not added twice and counts are not doubled.
		if (instanse == null)
		{
			instanse = this;
			EnemyKilledByPlayer.AddListener(TakeAccountEnemyKilledByPlayer);
			TraversedLine.AddListener(TakeAccountTraversedLine);
			ReplenishHealth.AddListener(TakeAccountReplenishHealth);
			ClearCorruption.AddListener(TakeAccountClearCorruption);
			KillingByColumn.AddListener(TakeAccountKillingByColumn);
			BonusUsed.AddListener(TakeAccountBonusUsed);
			EnemyKilledByBonus.AddListener(TakeAccountEnemyKilledByBonus);
			RecieveAttack.AddListener(TakeAccountRecieveAttack);
            // Keeps the counters alive across scene loads, since they live on this instance and
            // not in static fields.
            DontDestroyOnLoad(gameObject);            
		}

	}

	/// <summary>
	/// Adds n to the current value and to the cumulative slot 4. Resetting CURRENT_REVILATIONS
	/// through its setter leaves slot 4 holding the running total.
	/// </summary>
	public static void QweenDown(int n)
    {
		instanse.currentRevilations += n;
		instanse.otherCounter[4] += n;
    }

	public static int CURRENT_REVILATIONS
    {
		get { return instanse.currentRevilations; }
		set { instanse.currentRevilations = value; }
    }

	/// <summary>
	/// FixStart indexes up to 3, so any array assigned here needs at least 4 elements.
	/// </summary>
	public static int[] MODES_PLAYED { get => instanse.modes; set => instanse.modes = value; }

	readonly System.Collections.Generic.Dictionary<int, int> DIC_SCENE_MODE = new System.Collections.Generic.Dictionary<int, int>()
	{
		{1,0},
		{4,1},
		{8,2},
		{9,3}
	};

	/// <summary>
	/// Maps a scene index to a mode slot, for example FixStart(8) increments modes[2]. Indexes not
	/// in DIC_SCENE_MODE, such as 2, are ignored.
	/// </summary>
	public static void FixStart(int indexMode)
    {		
		if (instanse.DIC_SCENE_MODE.ContainsKey(indexMode))
        {
			instanse.modes[instanse.DIC_SCENE_MODE[indexMode]]++;
        }
    }

	public static void OnRecieveAttack(int damageAmount)
    {
		RecieveAttack.Invoke(damageAmount);
    }

	/// <summary>
	/// Counts attacks only; damageAmount does not change any counter.
	/// </summary>
	static void TakeAccountRecieveAttack(int damageAmount)
    {
		instanse.otherCounter[5]++;
    }

	public static void OnTraversedLine()
    {
		TraversedLine.Invoke();
    }	

	static void TakeAccountTraversedLine()
    {
		instanse.otherCounter[0]++;
    }

	public static void OnReplenishHealth(int healthAmount)
    {
		ReplenishHealth.Invoke(healthAmount);
    }

	/// <summary>
	/// Sums amounts instead of counting calls, so two calls with 3 and 5 leave slot 1 at 8.
	/// </summary>
	static void TakeAccountReplenishHealth(int healthAmount)
    {
		instanse.otherCounter[1]+=healthAmount;
    }

	public static void OnClearCorruption(int corruptionAmount)
    {
		ClearCorruption.Invoke(corruptionAmount);
    }

	static void TakeAccountClearCorruption(int corruptionAmount)
    {
		instanse.otherCounter[2] += corruptionAmount;
    }

	public static void OnKillingByColumn()
    {
		KillingByColumn.Invoke();
    }

	static void TakeAccountKillingByColumn()
    {
		instanse.otherCounter[3]++;
    }

	// фигуры на доске
	readonly System.Collections.Generic.Dictionary<Figure, int> DIC_FIGURES = new System.Collections.Generic.Dictionary<Figure, int>()
	{
		{Figure.Bishop,0 },
		{Figure.Knight,1 },
		{Figure.Rook,2 },
		{Figure.King,3 },
		{Figure.Qween,4 },
		{Figure.Pawn,5 },
		{Figure.Barricade,6 },
		{Figure.Warlock,7 },
		{Figure.Hostage,8 },
	};	

	// список бонусов для подсчета использований
	readonly System.Collections.Generic.Dictionary<WeaponType, int> DIC_BONUS = new System.Collections.Generic.Dictionary<WeaponType, int>()
	{
		{  WeaponType.none,0},
		{  WeaponType.rocket,1},
		{  WeaponType.threeRocket,2},
		{  WeaponType.starfall,3},
		{  WeaponType.grenade,4},
		{  WeaponType.curse,5},
		{  WeaponType.respect, 6},
		{  WeaponType.jericho,7},
		{  WeaponType.support,8},
		{  WeaponType.rage,9},
		{  WeaponType.vampirism,10},
		{  WeaponType.lava,11},
		{  WeaponType.giftOfFate,12},
		{  WeaponType.purify,13 },
		{  WeaponType.shift,14 },
		{  WeaponType.teleport,15 },
		{  WeaponType.columns,16 },
		{  WeaponType.lightBall,17 },
		{  WeaponType.taunt,18 },
		{  WeaponType.transmute,19 },
		{  WeaponType.moses,20 },
		{  WeaponType.oHara,21 },
		{  WeaponType.rays,22 },
	};

	public static void OnBonusUsed(WeaponType wT)
    {
		BonusUsed.Invoke(wT);   
    }

	static void TakeAccountBonusUsed(WeaponType wT)
    {
		// The dictionary indexer throws KeyNotFoundException for any WeaponType not listed in
		// DIC_BONUS, such as the mode values used elsewhere.
		instanse.bonusUsedIndexes[instanse.DIC_BONUS[wT]]++;
    }

	public static void OnEnemyKilledByPlayer(Figure figure)
    {
		EnemyKilledByPlayer.Invoke(figure);
    }

	static void TakeAccountEnemyKilledByPlayer(Figure figure)
    {
		// Throws KeyNotFoundException for any Figure missing from DIC_FIGURES.
		instanse.heroKilledFigures[instanse.DIC_FIGURES[figure]]++;
    }

	public static void OnEnemyKilledByBonus(Figure figure)
    {
		EnemyKilledByBonus.Invoke(figure);
    }

	static void TakeAccountEnemyKilledByBonus(Figure figure)
    {
		instanse.bonusKilledFigures[instanse.DIC_FIGURES[figure]]++;
    }

	/// <summary>
	/// Awake adds no listener to this event or to HeroFinishedMovement, so these invocations change
	/// no counter here.
	/// </summary>
	public static void OnHeroKilledKing()
    {
		HeroKilledKing.Invoke();
    }

	public static void TakeAccountHeroFinishedMovement()
    {
		HeroFinishedMovement.Invoke();
    }

	
}
