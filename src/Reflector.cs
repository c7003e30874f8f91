using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using TMPro;
using UnityEngine.Events;

/// <summary>
/// Обработчик всех текстовых полей на интерфейс
/// </summary>
public class Reflector : MonoBehaviour, IFontChanger
{
	#region Блокирующие переменные
	/// <summary>
	/// Starts true so the non-animated path of DysplayTargetInfo leaves awardsText alone until a
	/// delayed awards animation has finished and cleared this flag.
	/// </summary>
	protected bool blockator = true;
	#endregion

	#region Текстовые поля из канваса
	[Header("Out of GameManager")]
	[SerializeField] private Text flithText;
	[SerializeField] private Text vitalityText;

	[Header("Out of Targets Controller")]
	[SerializeField] protected Text infoTargetText;
	[SerializeField] private Text awardsText;
	[SerializeField] protected Text gloryPointsText;
	[SerializeField] protected Text postulatesText;
	[SerializeField] protected Text missionText;
	[SerializeField] protected Text dangerLevelText;
	[SerializeField] protected Text revelationsText;
	[SerializeField] protected Animator revilationsAnimator;
	[SerializeField] protected Image revilationsImage;

	[Header("Блок связанный с завершением игры (поражением, победой)")]
	[SerializeField] protected Text summuryText;
	[SerializeField] private Text restartButtonText;
	[SerializeField] protected Text backToMainMenuButtonText;

	[SerializeField] protected Text summuryPostulates;
	[SerializeField] protected Text summuryGloryPoints;
	[SerializeField] protected Text summuryRevilations;

	[SerializeField] private Text runButton;
	[SerializeField] private Text surrenderButton;
	[SerializeField] protected Text toCitadel;

	[Header("Прочие поля интерфейса")]
	[SerializeField] protected Text vitalityValueText;
	[SerializeField] private Text purifyText;
	[SerializeField] private Text VampirismText;

	[Header("Поля интерфейса связанные с меню настроек. Только константы")]
	[SerializeField] protected Text settingsMenuNameText;
	[SerializeField] protected Text audioTitleText;
	[SerializeField] protected Text graphicsTitleText;
	[SerializeField] protected Text masterTitleText;
	[SerializeField] protected Text musicTitleText;
	[SerializeField] protected Text soundTitleText;
	[SerializeField] protected Text resolutionTitleText;
	[SerializeField] protected Text fullScreenTittleText;
	[SerializeField] protected Text adviceTitleText;
	[SerializeField] protected Text adviceButtonText;
	[SerializeField] protected Text resetAllText;
	[SerializeField] protected Text surrenderText;
	[SerializeField] protected Text settingsResumeText;

	[Header("Поля связанный с меню выбора Благословений")]
	[Tooltip("Название меню выбора Благословения")]
	[SerializeField] private Text blessingMenuNameText;

	[SerializeField] private TMP_Text timerTMPText;
	#endregion

	#region Остальные поля
	private CampaignRepository campaignRepository;		// Репозиторий всего, что связано с Хелиопатером
	protected TargetsController targetsController;			// Ссылка на контроллер цели для доступа к массиву врагов
	protected SimpleSpawner simpleSpawner;					// Ссылка на спавнер
	/// <summary>
	/// Indexed by DysplaySummury: 0 and 1 for both tutorial outcomes, 2 for an infinity win, 3 and
	/// 4 for an infinity defeat, so at least five entries are needed.
	/// </summary>
	[SerializeField] protected GameObject[] endGameButtons;	// Кнопки завершающие игру (победа или поражение)
	private VitalityImageAnim vitalityImageAnim;            // Логика для смены спрайта, отражающего количество бодрости в интерфейсе
	[SerializeField] protected AnimatedTextSimple animatedTextSimple;	// Логика анимированной печати текста на экран (используется на карте сектора)
	#endregion

	#region Блок смены шрифта
	[Header("Блок смены шрифта")]
	[SerializeField] protected Font[] possibleFonts;    // Фонты текстовых меток
	/// <summary>
	/// Every label listed here gets its font replaced in ChangeFont; a null entry throws there.
	/// </summary>
	[SerializeField] protected Text[] allTextOnCanvas;	// Ссылки на все надписи
	protected int languageNumber;					    // Номер назначенного языка
	/// <summary>
	/// Indexed by languageNumber like possibleFonts and must be as long, but it is read only when
	/// timerTMPText is assigned.
	/// </summary>
	[SerializeField] private TMP_FontAsset[] possibleTmpFonts;  // Фонты ТМП
	#endregion

	#region Значения связанные с изменением финальной иллюстрации
	[Header("Значения связанные с изменением финальной иллюстрации")]
	[Tooltip("Указать возможные сюжетные картинки для завершения сцены")]
	[SerializeField] protected Sprite[] finalImages;
	[Tooltip("Указать ссылку на сюжетную картинки")]
	[SerializeField] protected Image plotImage;
	#endregion

	#region Awake()
	// В дочернем скрипте используется Start(), т.к. важится последовательность выполнения методов в скриптах. Поэтому, если используется тот же метод, его следует 
	// перезаписать в дочернем с new, скомпоновав логику в нужной последовательности.

	protected void Awake()
	{
		// Components are taken from this same GameObject, so SimpleSpawner and VitalityImageAnim
		// must sit next to this script.
		simpleSpawner = GetComponent<SimpleSpawner>();
		vitalityImageAnim = GetComponent<VitalityImageAnim>();
	}
	#endregion

	#region ChangeFont()
	/// <summary>
	/// Метод для смены фонта во всех текстах
	/// </summary>
	public void ChangeFont()
	{
		// Font choice follows languageNumber, so DelayedStart sets it from Store.LANGUAGE before
		// calling this.
		foreach (Text item in allTextOnCanvas)
			item.font = possibleFonts[languageNumber];

		// The timer label is optional; its TMP font is switched only when the field is assigned.
		if (timerTMPText != null)
			timerTMPText.font = possibleTmpFonts[languageNumber];
	}
	#endregion

	#region DelayedStart()
	// Отложенный старт
	public virtual void DelayedStart()
	{
		#region Блок инициализации данной сцены
		// These lookups run here instead of Awake, so the repository and targets controller only
		// have to exist by the time DelayedStart is called.
		campaignRepository = GetComponent<CampaignRepository>();
		targetsController = GetComponent<TargetsController>();
		languageNumber = Store.LANGUAGE;
		ChangeFont();
		#endregion

		DysplayDangerLevel();
		SetTextConstants();
		// The level title is typed out one second later through DelayedDysplay, by name, so
		// renaming that method breaks this call silently.
		Invoke("DelayedDysplay", 1);
		DysplayPostulates(0);

		// Only level 0 shows traversed lines, so only there does the mission text follow
		// Observer.TraversedLine.
		if (Store.CURRENT_LEVEL == 0)
			Observer.TraversedLine.AddListener(DysplayTraversedLines);
    }
    #endregion

    #region DysplayTraversedLines()
    protected void DysplayTraversedLines()
    {
        // Level 0 text ignores both counters, so zeros are passed and the text is set at once
        // without animation.
        DysplayMisson(false, 0, 0);
    }
    #endregion

    #region Методы вывода констант, зависящие от языка игры. Они все неизменны, используются только для того, чтобы их экспортировать на другие языки
    /// <summary>
    /// Метод вывода констант, зависящих от языка игры, для действий Героя на текущей сцене
    /// </summary>
    public virtual void SetTextConstants()
	{
		// Indices 0 to 4 of the Sturm table map to these labels; the same table also feeds the
		// mission, award and summary text.
		flithText.text = ConstantRepository.GetTextConstantsSturm(0);
		vitalityText.text = ConstantRepository.GetTextConstantsSturm(1);
		purifyText.text = ConstantRepository.GetTextConstantsSturm(2);
		VampirismText.text = ConstantRepository.GetTextConstantsSturm(3);
		SetSettingsConstants();
		blessingMenuNameText.text = ConstantRepository.GetTextConstantsSturm(4);
	}

	/// <summary>
	/// Метод вывода констант для меню настроек
	/// </summary>
	protected void SetSettingsConstants()
	{
		// Settings labels use their own table, indices 0 to 12 in this order.
		settingsMenuNameText.text = ConstantRepository.GetTextConstantSettings(0);
		audioTitleText.text = ConstantRepository.GetTextConstantSettings(1);
		graphicsTitleText.text = ConstantRepository.GetTextConstantSettings(2);
		masterTitleText.text = ConstantRepository.GetTextConstantSettings(3);
		musicTitleText.text = ConstantRepository.GetTextConstantSettings(4);
		soundTitleText.text = ConstantRepository.GetTextConstantSettings(5);
		resolutionTitleText.text = ConstantRepository.GetTextConstantSettings(6);
		fullScreenTittleText.text = ConstantRepository.GetTextConstantSettings(7);
		adviceTitleText.text = ConstantRepository.GetTextConstantSettings(8);
		adviceButtonText.text = ConstantRepository.GetTextConstantSettings(9);
		resetAllText.text = ConstantRepository.GetTextConstantSettings(10);
		surrenderText.text = ConstantRepository.GetTextConstantSettings(11);
		settingsResumeText.text = ConstantRepository.GetTextConstantSettings(12);
	}
	#endregion

	#region DysplayDangerLevel()
	/// <summary>
	/// Отложенный вывод уровня опасности
	/// </summary>
	public virtual void DysplayDangerLevel()
	{
		// +1 потому что EnemyLevel начинается с 0, но это шифровка для игрока, поэтому должен видеть все правильно
		dangerLevelText.text = (Store.ENEMY_LEVEL + 1).ToString();
	}
	#endregion

	#region DelayedDysplay()
	/// <summary>
	/// The title table is indexed [language, level], so every level needs a title in every
	/// language.
	/// </summary>
	public virtual void DelayedDysplay() => animatedTextSimple.DysplayPhrase(campaignRepository.levelTitle[languageNumber, Store.CURRENT_LEVEL], 1, AnStatus.inPoint);
	#endregion

	#region GuardinAngelText()
	/// <summary>
	/// Метод, активирующий иконку ангела от связи спор
	/// </summary>
	public void GuardinAngelText() => animatedTextSimple.DysplayPhrase(ConstantRepository.GetTextConstantsSturm(5), 1, AnStatus.inPoint);
	#endregion

	#region DysplayPostulates(int p)
	/// <summary>
	/// Метод, обновляющий информацию о количестве Постулатов
	/// </summary>
	public virtual void DysplayPostulates(int p) => postulatesText.text = p.ToString();
	#endregion

	#region DysplayMisson(bool define, int completedTarget, int totalTargets)
	/// <summary>
	/// Метод вывода информации о ходе Миссии
	/// <param name="define">true - посимвольный вывод; false - полный вывод (без эффектов).</param>
	/// </summary>
	public virtual void DysplayMisson(bool define, int completedTarget, int totalTargets)
	{
		string text;

		// Level 0 builds its line from Store.DEADLINE and the spawner's shift total; other levels
		// use the completed/total target counts from the caller.
		if (Store.CURRENT_LEVEL == 0)
			text = ConstantRepository.GetTextConstantsSturm(11) + Store.DEADLINE + ConstantRepository.GetTextConstantsSturm(7) + simpleSpawner.TOTAL_NUMBER_OF_SHIFTS + ConstantRepository.GetTextConstantsSturm(9) + Store.DEADLINE;
		else
			text = missionText.text = ConstantRepository.GetTextConstantsSturm(6) + totalTargets + ConstantRepository.GetTextConstantsSturm(8) + completedTarget + ConstantRepository.GetTextConstantsSturm(9) + totalTargets + ConstantRepository.GetTextConstantsSturm(10);

		if (define)
			StartCoroutine(DysplayTextAnimation(text, missionText, 0));
		else
			missionText.text = text;
	}
	#endregion

	#region DysplayTargetInfo(bool define, string infoText, bool showAwards, int awardSum = 0)
	/// <summary>
	/// Метод вывода информации о выполнении очередной цели
	/// </summary>
	/// <param name="define">true - посимвольный вывод; false - полный вывод (без эффектов).</param>
	/// <param name="infoText">Выводимый текст</param>
	/// <param name="showAwards">true - показ строки с информацией о сумме заработанных очков славы</param>
	/// <param name="awardSum">Сумма очков за цель</param>
	public virtual void DysplayTargetInfo(bool define, string infoText, bool showAwards, int awardSum = 0)
	{
		// With showAwards false the info line falls back to constant 13 and the awards line is
		// cleared.
		if (showAwards)
		{
			if (define)
			{
				StartCoroutine(DysplayTextAnimation(infoText, infoTargetText, 0));
				// Blocks the instant path from writing awards while the award line types out after
				// its 1.5 s delay; DysplayTextAnimation clears the flag when that run ends.
				blockator = true;
				// The delay must stay exactly 1.5f, because DysplayTextAnimation uses that value
				// to decide when to release blockator.
				StartCoroutine(DysplayTextAnimation(ConstantRepository.GetTextConstantsSturm(12) + awardSum.ToString(), awardsText, 1.5f));
			}
			else
			{
				infoTargetText.text = infoText;

				// Skipped while an animated award line is still pending, so the two writers do not
				// overwrite each other.
				if (!blockator)
					awardsText.text = ConstantRepository.GetTextConstantsSturm(12) + awardSum.ToString();
			}
		}
		else
		{
			infoTargetText.text = ConstantRepository.GetTextConstantsSturm(13);
			awardsText.text = "";
		}
	}
	#endregion

	#region DysplayGlory(int gloryPoints)
	/// <summary>
	/// Метод выставления информации о количестве накопленных очков Славы
	/// </summary>
	public void DysplayGlory(int gloryPoints) => gloryPointsText.text = gloryPoints.ToString();
	#endregion

	#region DysplayRevelations(int revils)
	/// <summary>
	/// Метод вывода на экран количества Прозрений
	/// </summary>
	public void DysplayRevelations(int revils)
	{
		revelationsText.text = revils.ToString();
		revilationsAnimator.enabled = true;
		// Runs the icon animation for one second; AnimatorRevStop is called by name.
		Invoke("AnimatorRevStop", 1);
	}

	/// <summary>
	/// Метод остановки анимации для поля интерфейса с прозрениями
	/// </summary>
	protected void AnimatorRevStop()
	{
		revilationsAnimator.enabled = false;
        // After the animator stops, the icon is set back to a fixed sprite from slot 18 of Store's
        // icon list.
        revilationsImage.sprite = Store.instanse.IconSprites[18];
	}
	#endregion

	#region DysplaySummury(EndGameType status, int gloryPoints)
	/// <summary>
	/// Метод вывода на экран сводки и возможностей для рестарта или выхода в главное меню
	/// </summary>
	public virtual void DysplaySummury(EndGameType status, int gloryPoints)
	{
		switch (status)
		{
			case EndGameType.tutorialDefeat: // Поражение в сцене Tutorial

				// Tutorial outcomes use buttons 0 and 1; the infinity cases use 2, 3 and 4.
				endGameButtons[0].SetActive(true);
				endGameButtons[1].SetActive(true);
                SummuryDysplayReduction(19, gloryPoints, targetsController.POSTULATES);

                restartButtonText.text = ConstantRepository.GetTextConstantsSturm(14);
				backToMainMenuButtonText.text = ConstantRepository.GetTextConstantsSturm(15);

				break;

			case EndGameType.tutorialWin: // Победа в сцене Tutorial

				endGameButtons[0].SetActive(true);
				endGameButtons[1].SetActive(true);
                SummuryDysplayReduction(20,gloryPoints, targetsController.POSTULATES);

				restartButtonText.text = ConstantRepository.GetTextConstantsSturm(16);
                // Progress to the next level is requested as soon as the tutorial win summary is
                // shown.
                targetsController.TryingToMoveNextLvl();

				backToMainMenuButtonText.text = ConstantRepository.GetTextConstantsSturm(15);

				break;

			case EndGameType.infinityDefeat: // Поражение в бесконечной сцене

				endGameButtons[3].SetActive(true);
				endGameButtons[4].SetActive(true);

				SummuryDysplayReduction(22, gloryPoints, targetsController.POSTULATES);

				runButton.text = ConstantRepository.GetTextConstantsSturm(17);
				surrenderButton.text = ConstantRepository.GetTextConstantsSturm(18);

				break;

			case EndGameType.infinityWin: // Победа в сцене с бесконечными противниками

				endGameButtons[2].SetActive(true);
				SummuryDysplayReduction(21, gloryPoints, targetsController.POSTULATES);
				toCitadel.text = ConstantRepository.GetTextConstantsSturm(16);
				break;
		}
	}

	/// <summary>
	/// Метод вывода на экран итогов, непосредственно из DysplaySummury(EndGameType status, int gloryPoints)
	/// </summary>
	public virtual void SummuryDysplayReduction(int index, int gloryPoints, int postulats)
	{
		summuryText.text = ConstantRepository.GetTextConstantsSturm(index);
		summuryGloryPoints.text = gloryPoints.ToString();
		// The revelations count is read from Observer, not passed in like the other totals.
		summuryRevilations.text = Observer.CURRENT_REVILATIONS.ToString();
		summuryPostulates.text = postulats.ToString();
	}
	#endregion

	#region DysplayEnergy(int energy)
	/// <summary>
	/// Метод вывода числа энергии Героя и активации соответствующего спрайта
	/// </summary>
	/// <param name="energy">Энергия Героя</param>
	public virtual void DysplayEnergy(int energy)
	{
		vitalityValueText.text = energy.ToString();
		// Text and sprite are updated together so the number and the image always show the same
		// energy.
		vitalityImageAnim.ChangeImage(energy);
    }
    #endregion

    #region DysplayTextAnimation(string text, Text uiText, float firstDelay)
    /// <summary>
    /// Анимированный вывод текста на экран посимвольно
    /// </summary>
    /// <param name="text">Текст</param>
    /// <param name="uiText">Текстовое поле на интерфейсе, которое нужно заполнить информацией</param>
    /// <param name="firstDelay">Задержка перед печатью</param>
    /// <returns></returns>
    protected IEnumerator DysplayTextAnimation(string text, Text uiText, float firstDelay)
	{
		// Only the delay 1.5f from the award line releases blockator at the end; any other delay
		// leaves it as is.
		yield return new WaitForSeconds(firstDelay);
		string writedText = "";

		foreach (char ch in text)
		{
			// The string grows one character per step, so the text is rebuilt each frame, which is
			// quadratic in length but fine for short lines.
			writedText += ch;
			uiText.text = writedText;

			switch (ch)
			{
				// Punctuation pauses 0.1 s, other characters 0.05 s; a 20-character line with two
				// commas takes about 1.1 s.
				case ',': // Если знаки препинания
				case '.':
				case '-':
					yield return new WaitForSeconds(0.1f);
					break;

				default: // Иначе
					yield return new WaitForSeconds(0.05f);
					break;
			}
		}

		if(firstDelay == 1.5f)
			blockator = false;
	}
    #endregion

    #region DysplayTimerText(string tText)
    /// <summary>
    /// Метод вывода текста таймера
    /// </summary>
    /// <param name="tText">Отформатированное время</param>
    public void DysplayTimerText(string tText) => timerTMPText.text = tText;
	#endregion

	#region ActivateThemeImage(EndGameType status)
	/// <summary>
	/// Выбор отображения тематической иллюстрации, отвечающих за завершение сцены (они необязательны)
	/// </summary>
	public void ActivateThemeImage(EndGameType status)
	{
		// Any other status leaves plotImage unchanged.
		switch(status)
		{
			case EndGameType.tutorialWin:
				plotImage.sprite = finalImages[0];
				break;
			case EndGameType.tutorialDefeat:
				plotImage.sprite = finalImages[1];
				break;
			case EndGameType.infinityWin:
				plotImage.sprite = finalImages[2];
				break;
			case EndGameType.infinityDefeat:
				plotImage.sprite = finalImages[3];
				break;
		}
	}
	#endregion
}
