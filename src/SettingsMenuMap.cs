/// <summary>
/// Используется только на сцене с картой сектора Хелиопатера
/// </summary>
public class SettingsMenuMap : SettingsMenuController
{
	#region Ссылки на компоненты
	private ReflectorBuilding reflectorBuilding;
	#endregion

	public override void Start()
	{
		// The base Start runs first so the resolution and volume setup happens before the local
		// reference is cached.
		base.Start();
		reflectorBuilding = GetComponent<ReflectorBuilding>();
	}

	/// <summary>
	/// Переопределенный метод вызова панели настроек
	/// </summary>
	/// <param name="activate">true - активация, false - деактивация</param>
	public override void ActivateSetingsMenu(bool activate)
	{
		if (activate)
		{
			// The building panel is closed before the settings open, and the flag tells
			// ReflectorBuilding that settings are showing.
			reflectorBuilding.ClosePanel();

			reflectorBuilding.SettingsMenuOpened = true;

			settingsMenu.SetActive(true);
			UnityEngine.Time.timeScale = 0;
		}
		else
		{
			reflectorBuilding.SettingsMenuOpened = false;

			settingsMenu.SetActive(false);
			UnityEngine.Time.timeScale = 1;
		}
	}
}
