using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class ParticleController : MonoBehaviour
{
	#region Блок одиночных частиц
	[Header("Блок одиночных частиц")]
	[SerializeField] private ParticleSystem healParticle;   // Эффекты, когда Герой использует киванка со вригом и, при этом, восстанавливает Витальность
	[SerializeField] private ParticleSystem getPostulateParticle;	// Эффекты, когда Герой в конце хода подбирает
																	// Постулат, находясь на враге, без использования навыка
	[SerializeField] private ParticleSystem jumpParticles;			// Эффекты, отвечающие за взаимодействия со сборщиком
																	// Подножка
	[SerializeField] private ParticleSystem particleBlood;          // Эффекты, когда Герой получает тяжелую рану (Жало)
	[SerializeField] private ParticleSystem groundLightining;       // Эффекты, когда Герой получает тяжелую рану (не Жало)
	[SerializeField] private ParticleSystem endLevelParticle;       // Эффекты, когда Герой выигрывает
	[Tooltip("Внести ссылки на все элементы эффектов изгнания скверны")]
	[SerializeField] private ParticleSystem[] corruptionParticles;	// Эффекты, связанные с изгнанием скверны
	[Tooltip("Внести ссылки на все элементы повышения скверны для врага")]
	[SerializeField] private ParticleSystem[] enemyCorruption;      // Эффекты, связанные повышением скверны для врага
	[Tooltip("Внести ссылки на все элементы повышения силы удара для врага")]
	[SerializeField] private ParticleSystem[] enemyPower;           // Эффекты, связанные повышением силы удара для врага
	[Tooltip("Ссылки на частицы подбора постулатов, но не Героем, а сборщиами например Шаровой молнией")]
	[SerializeField] private ParticleSystem[] postulateTaking;      // Эффекты для собранных постулатов, не Героем
	[Tooltip("Частицы ")]
	[SerializeField] private ParticleSystem[] summonParticles;		// Эффекты, когда Герой выполняет действие призыв
	[SerializeField] private ParticleSystem patronageReplenish;     // Эффекты довосстановления прыжка при покровительстве у Льва и Дракона
	[SerializeField] private ParticleSystem minionDisappearParticle;	// Эффекты, связанные с исчезновением миньона
	
	private List<DeactivateEmitter> deactivateEmitters;
	[SerializeField] private GameObject prefabEndTurn;	// Эффекты, отвечающие за исцеление, Усиление удара и Скверну
	[SerializeField] private Transform anchor;
	#endregion

    #region Переменные
    private bool healShow;                              // Показывать или нет эффект исцеления
	private bool getPostulateShow;						// Показывать ли эффекты получения постулата

	#region particles
	[SerializeField] private GameObject[] ps;
	private Dictionary<int, ParticleSystem[]> DIC_PS;
	#endregion

	private ParticleSystem woundParticle;				// Ссылка на эффекты ранения (хлоп или молния)

	private Vector3 tempMinionPosition;
	#endregion

	#region Переменные дельгаты или события
	/// <summary>
	/// Событие сигнализирует, что кого-то поломали (используется сборщиком Ачотах)
	/// </summary>
	private UnityEvent<Vector3> indicateDissapearence = new UnityEvent<Vector3>();
	#endregion

	#region Start()
	private void Start()
	{
		#region Блок определения эффекта ранения
		// Outside RETREAT the wound effect is blood and minion smoke is wired; in RETREAT it is
		// lightning and EspecialParticleRelease does nothing.
		if (!Store.RETREAT)
		{
			woundParticle = particleBlood;

			if (!Store.EASE_GAME)
				indicateDissapearence.AddListener(ReflectDisappearance);        // Если НЕ в лёгком режиме, то подписываемся на событие исчезновения миньонов
		}
		else
			woundParticle = groundLightining;
		#endregion

		#region Старт кодовых сокращений
		// Keys 0 to 4 are the aN values EspecialParticleRelease accepts; any other key throws
		// KeyNotFoundException.
		DIC_PS = new Dictionary<int, ParticleSystem[]>
		{
			{0, corruptionParticles }, // Массив элементов эффектов изгнания скверны
			{1, enemyCorruption }, // Массив элементов эффектов добавления скверны врагу
			{2, enemyPower }, // Массив элементов эффектов добавления силы удара врагу
			{3, postulateTaking }, // Массив эффектов для собранных постулатов
			{4, summonParticles } // Особые эффекты
		};
		#endregion

		#region Блок работы с эффектами завершения хода
		#region Инициализируем список
		deactivateEmitters = new List<DeactivateEmitter>();
		#endregion

		#region Заполняем список
		// A pool of seven end-turn emitters; DysplaySupportEffect takes from the front and
		// DeactivateParticle returns them.
		for (int i = 0; i < 7; i++)
		{
			GameObject particle = Instantiate(prefabEndTurn, new Vector3(0, 7, 0), Quaternion.identity);
			particle.transform.SetParent(anchor);
			DeactivateEmitter de = particle.GetComponent<DeactivateEmitter>();
			// Each emitter keeps a reference to this controller so it can hand itself back through
			// DeactivateParticle.
			de.Set(this);
			deactivateEmitters.Add(de);
			particle.SetActive(false);
		}
		#endregion
		#endregion
	}
	#endregion

	#region DysplaySupportEffect(Vector3 tPos)
	public void DysplaySupportEffect(Vector3 tPos)
	{
		// With the pool empty, index 0 throws, so at most seven effects can run before one
		// returns.
		deactivateEmitters[0].transform.position = tPos;
		deactivateEmitters[0].gameObject.SetActive(true);
		deactivateEmitters[0].ShowEffect();
		deactivateEmitters.RemoveAt(0);
	}
	#endregion

	#region DeactivateParticle(DeactivateEmitter dE)
	public void DeactivateParticle(DeactivateEmitter dE) => deactivateEmitters.Add(dE);
	#endregion

	#region Блок методов, отвечающих за эффекты одиночных частиц

	/// <summary>
	/// Метод, отобрающий эффект завершения хода Героем
	/// </summary>
	public void EndTurnParticleShow()
	{
		// Эффект исцеления
		if (healShow)
		{
			healParticle.Play();
			healShow = false;
			return;
		}

		// Эффект получения пострулата
		if (getPostulateShow)
		{
			getPostulateParticle.Play();
			getPostulateShow = false;
			return;
		}

		// Дефолтное значение, если не пришло ни одного эффекта
		jumpParticles.Play();
	}

	/// <summary>
	/// Эффекты исцеления в конце хода героя (показ/скрытие)
	/// </summary>
	public bool HEAL_SHOW
	{
		get => healShow;
		set => healShow = value;
	}

	/// <summary>
	/// Показ прыжка или эфекта получения постулата
	/// </summary>
	public bool GET_POSTULATE_SHOW
	{
		get => getPostulateShow;
		set => getPostulateShow = value;
	}

	/// <summary>
	/// Показ эффекта ранения героя
	/// </summary>
	public void Wounded() => woundParticle.Play();

	/// <summary>
	/// Метод, вызывающи довосстановление прыжка при покровительстве Дракона и Льва
	/// </summary>
	public void Replenish() => patronageReplenish.Play();

	public void WinLevel() => endLevelParticle.Play();

	public void ExpodeParticle(Vector3 tPos, int index)
	{
		// The index selects a prefab from ps; the instance is destroyed after half a second.
		GameObject g_tPs = Instantiate(ps[index], tPos, Quaternion.identity);
		AudioRepository.PlaySound("Explode");
		Destroy(g_tPs, 0.5f);
	}
	#endregion

	#region EspecialParticleRelease(Vector3 position, int aN, float height = 3)
	/// <summary>
	/// Воспроизведение особого эффекта, связанного с Эвакуацией.
	/// </summary>
	/// <param name="aN">логический номер главного эффкта</param>
	public void EspecialParticleRelease(Vector3 position, int aN, float height = 3)
	{
		if (Store.RETREAT)
			return;

		position.y = height;

		// Plays the first idle system in the group; if all are busy, the request is dropped.
		for(int i = 0; i < DIC_PS[aN].Length; i++)
		{
			if(!DIC_PS[aN][i].isPlaying)
			{
				DIC_PS[aN][i].transform.position = position;
				DIC_PS[aN][i].Play();
				return;
			}
		}
	}
	#endregion

	#region ReflectDisappearance(Vector3 pos)
	/// <summary>
	/// Метод, привязанный к событию исчезновения миньона
	/// </summary>
	/// <param name="pos">Позиция взаимодействия</param>
	public void ReflectDisappearance(Vector3 pos)
	{
		// На левой башне не показываем эффект дымка вслед рухнувшему миньону
		if (pos.x < 7.3f)
		{
			tempMinionPosition = pos;
			tempMinionPosition.y = 2.2f;
			minionDisappearParticle.transform.position = tempMinionPosition;
			minionDisappearParticle.Play();
		}
	}

	/// <summary>
	/// Метод, вызываемый у закляанией, сигнализирующий, что кто-то сломался
	/// </summary>
	/// <param name="pos">Позиция взаимодействия</param>
	public void EnchanterDissapear(Vector3 pos) => indicateDissapearence.Invoke(pos);
	#endregion
}
