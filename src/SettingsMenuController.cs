using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SettingsMenuController : MonoBehaviour
{
	#region Основные элементы
	[Header("Основные элементы")]
	[Tooltip("Укажите ссылку на объект меню")]
	[SerializeField] protected GameObject settingsMenu;
	[Tooltip("Укажите ссылку на текущего советника")]
	[SerializeField] Advisor advisor;
	[Tooltip("Аниматор шторок только для функции Сдаться при Штурме или Побеге")]
	[SerializeField] protected Animator animCurtains;
	[Tooltip("Нужно заполнять только в сцена главное меню")]
	[SerializeField] GloryReflector gloryReflector;
	#endregion

	#region Элементы связанные с настройками звука и разрешения
	[Header("Элементы связанные с настройками звука и разрешения")]
	[SerializeField] AudioMixerGroup audioMixerGroupMaster;
	[SerializeField] AudioMixerGroup audioMixerGroupMusic;
	[SerializeField] AudioMixerGroup audioMixerGroupSounds;

	[SerializeField] Slider masterSlider;
	[SerializeField] Slider musicSlider;
	[SerializeField] Slider soundSlider;

	[SerializeField] Text resolutionNameText;
	[SerializeField] Toggle fullScreenToggle;

	Resolution tResolution;
	#endregion

	#region Start()
	/// <summary>
	/// Отображение текущего разрешения в полях опций и выставление текущих значений громкости (при необходимости)
	/// </summary>
	public virtual void Start()
	{
		DisplayNeededResolution();
		fullScreenToggle.isOn = Store.FULL_SCREEN;
		// Sliders are filled half a second late because of the order scripts run in; setting a
		// slider raises its volume callback, which writes the same value back.
		Invoke("SetAudioVolumes", 0.5f);
	}
	#endregion

	#region DisplayNeededResolution()
	private void DisplayNeededResolution()
	{
		tResolution = Store.RESOLUTIONS[Store.CURRENT_RES_INDEX];
		// The separator is a Cyrillic letter, not the Latin x.
		resolutionNameText.text = tResolution.width + "х" + tResolution.height;
	}
	#endregion

	#region SetAudioVolumes()
	/// <summary>
	/// Метод выставления громкости элементов саудио в соответствии с значениями на ползунках. Активируется в методе Start() отложенно, т.к. имеется зависимость
	/// от порядка выполнения скриптов.
	/// </summary>
	private void SetAudioVolumes()
	{
		masterSlider.value = Store.AUDIO_VOLUMES[0];
		musicSlider.value = Store.AUDIO_VOLUMES[1];
		soundSlider.value = Store.AUDIO_VOLUMES[2];
	}
	#endregion

	#region Update()
	/// <summary>
	/// Действие на нажатие кнопки Escape и переключения видимости меню настроек
	/// </summary>
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// The paused state is read from timeScale: 1 means open the menu, anything else means
			// close it. Other code that pauses the game therefore makes Escape close the menu.
			if (Time.timeScale == 1)
				ActivateSetingsMenu(true);
			else
				ActivateSetingsMenu(false);
		}
	}
	#endregion

	#region ActivateSetingsMenu(bool activate)

	/// <summary>
	/// Метод, управляющий видимостью панели настроек
	/// </summary>
	/// <param name="activate">true - активация, false - деактивация</param>
	public virtual void ActivateSetingsMenu(bool activate)
	{
		if (activate)
		{
			settingsMenu.SetActive(true);
			// Pausing is done only through timeScale; anything driven by unscaled time keeps
			// running.
			Time.timeScale = 0;
		}
		else
		{
			settingsMenu.SetActive(false);
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// Метод, по нажатию кнопки на паузной панеле, который активирует панель настроек (или деактивирует) и воспроизводит звук. Вызывается в компоненте кнопки.
	/// </summary>
	/// <param name="activate">true - активация, false - деактивация</param>
	public void ActivateSettingsWithSound(bool activate)
	{
		AudioRepository.PlaySound("ButtonClick");
		ActivateSetingsMenu(activate);
	}
	#endregion

	#region ActivateHintAgain()
	/// <summary>
	/// Метод, активирующий постоянное отображение советника на экране
	/// </summary>
	public void ActivateHintAgain()
	{
		AudioRepository.PlaySound("ButtonClick");
		Store.ActivateHintsAgaing();
		advisor.RefreshAdvise();
	}
	#endregion

	#region Surrender()
	/// <summary>
	/// Метод, активирующий условие проигрыша в бесконечной сцене и возвращающий игрока в главное меню. Имеется несколько сцен, где активируется паузная панель. Данное
	/// действие доступное для разных сцен и соответствующих находящихся на сцене обработаников. Если обработчик не найден, выводим об этом сообщение, но исключения не
	/// происходит.
	/// </summary>
	public void Surrender()
	{
		#region Потеря сектора
		// Surrendering at level 0 costs a sector and saves at once, before the return to the
		// citadel.
		if (Store.CURRENT_LEVEL == 0)
        {
            Debug.Log("Теряем случайный сектор за то, Сдались!");
            Store.instanse.LostOneSector();         // Потеря сектора
            Store.PLAYER_LOST_SECTOR = false;       // Гасим флаг (по сути, не нужно)
            Store.instanse.SaveD();                   // Сохраняемся, чтобы секторы восстановить
            Store.CURRENT_FOUNDATION = Foundation.foundRetreatDefeat;   // На выбор соответствующую сюжетную вставку
        }
		#endregion

		AudioRepository.PlaySound("ButtonClick");
		// Time must be running again before leaving, or the curtain animation and the delayed
		// Invoke would never run.
		Time.timeScale = 1;
		animCurtains.SetBool("close", true);
		// BackToCitadel loads scene 5 after one second, called by name.
		Invoke("BackToCitadel", 1);
	}

	private void BackToCitadel() => SceneManager.LoadScene(5);
	#endregion

	#region RemoveAllProgress()
	/// <summary>
	/// Метод полного удаления сохранения в игре
	/// </summary>
	public void RemoveAllProgress()
	{
		Store.RemoveAllProgress();
		// Only the main menu scene assigns gloryReflector; elsewhere this call finds null.
		gloryReflector.UpdatePlayerInfo();
	}
	#endregion

	#region MixerGroup volume set
	/// <summary>
	/// Методы для работы ползунков, отвечающих за громкость звука
	/// </summary>
	/// <param name="volume">Новое значение громкости</param>
	public void ChangeMasterVolume(float volume)
	{
		// The exposed mixer parameter names must match these strings exactly; the slider value
		// goes straight into the mixer parameter.
		audioMixerGroupMaster.audioMixer.SetFloat("MasterVolume", volume);
		Store.AUDIO_VOLUMES[0] = volume;
	}
	public void ChangeMusicVolume(float volume)
	{
		audioMixerGroupMusic.audioMixer.SetFloat("MusicVolume", volume); 
		Store.AUDIO_VOLUMES[1] = volume;
	}
	public void ChangeSoundVolume(float volume)
	{
		audioMixerGroupSounds.audioMixer.SetFloat("SoundVolume", volume);
		Store.AUDIO_VOLUMES[2] = volume;
	}
	#endregion

	#region ChangeResolution()
	/// <summary>
	/// Метод смены разрешения над игрой (по кнопке)
	/// </summary>
	public void ChangeResolution()
	{
		AudioRepository.PlaySound("ButtonClick");

		// The index only ever goes up here; it relies on RESOLUTIONS or Store to keep it in range.
		Store.CURRENT_RES_INDEX++;
		tResolution = Store.RESOLUTIONS[Store.CURRENT_RES_INDEX];
		Screen.SetResolution(tResolution.width, tResolution.height, Screen.fullScreen);
		DisplayNeededResolution();
	}
	#endregion

	#region FullScreen(bool enabled)
	/// <summary>
	/// Методы активации фулскрина в игре - по нажатию на флаг (вкл/выкл)
	/// </summary>
	public void SetFullScreen(bool enabled)
	{
		AudioRepository.PlaySound("ButtonClick");
		// Both the screen and Store change, so the choice survives the next Start, which reads
		// Store.FULL_SCREEN.
		Screen.fullScreen = enabled;
		Store.FULL_SCREEN = enabled;
	}
	#endregion
}
