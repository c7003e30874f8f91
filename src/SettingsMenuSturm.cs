using UnityEngine;

/// <summary>
/// Класс, предназначенный только для сцены штурма (имеются меню благословений). Если все же на вашей сцене нет
/// такого меню, выставляете в поле компонента blessingMenu null и кнопка Благословения не будет работать.
/// </summary>
public class SettingsMenuSturm : SettingsMenuController
{
	#region Ссылки на компоненты
	[Tooltip("Укажите сссылку на меню благословений. Только для штурма")]
	[SerializeField] GameObject blessingMenu;
	private BlessingController blessingController;
	#endregion

	#region Переопределенный Start()
	public override void Start()
	{
		base.Start();
		blessingController = GetComponent<BlessingController>();
	}
	#endregion

	#region Переопределенный метод вызова панели настроек
	public override void ActivateSetingsMenu(bool activate)
	{
		// While the blessing menu is open, the settings menu cannot be toggled, so the two pauses
		// never overlap.
		if (blessingController.MenuOpened)
			return;

		if (activate)
		{
			settingsMenu.SetActive(true);
			Time.timeScale = 0;
		}
		else
		{
			settingsMenu.SetActive(false);
			Time.timeScale = 1;
		}
	}
	#endregion

	#region ActivateBlessinMenu(bool activate)

	/// <summary>
	/// Метод вызова панели выбора благословений
	/// </summary>
	/// <param name="activate">true - активация, false - деактивация</param>
	public void ActivateBlessinMenu(bool activate)
	{
		if (activate)
		{
            AudioRepository.PlaySound("DeactivateSupport");
            // Pauses through timeScale, like the settings menu; closing it sets time back to 1.
            blessingMenu.SetActive(true);
			Time.timeScale = 0;
		}
		else
		{
			blessingMenu.SetActive(false);
			Time.timeScale = 1;
		}
	}
	#endregion
}
