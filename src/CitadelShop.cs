/*
 * A Temple whose click opens scene 2 through the MainMenu on the "Canvas" object, unless a
 * sabotage is pending.
 */
using UnityEngine;

public class CitadelShop : Temple
{
    [SerializeField] private MainMenu mainMenu;
    private void Start()
    {
        // The Find result replaces any value assigned in the inspector.
        mainMenu = GameObject.Find("Canvas").GetComponent<MainMenu>();
        base.Start();        
    }

    public override void OnMouseDown()
    {
        if (Store.SABOTAGE) { return; }
        mainMenu.DelayedStart(2); //2 как параметр сцены №2 Shop
    }

}
