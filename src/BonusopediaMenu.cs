/*
 * Opens the curtains on Start and loads the inherited next scene index directly, without the base
 * logic.
 */
using UnityEngine.SceneManagement;

public class BonusopediaMenu : MainMenu
{
    public override void Start()
    {
        animCurtains.SetBool("open", true);
    }
   

    public override void StartGame()
    {
        SceneManager.LoadScene(nextSceneindex);
    }
}
