// The start: the engine's part for the game's first scene, the main menu. It builds the scene, runs
// frames on the engine stand-in and delivers the player's actions, given as arguments, as the UI
// would deliver those clicks and that typing. After each action it prints what the menu shows.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

MainMenuScene scene = MainMenuScene.Build();
int? loaded = null;
Host.sceneLoaded += index => loaded = index;
Host.Run(2.5f);
Show("start");

foreach (string action in args)
{
    string[] parts = action.Split('=', 2);
    switch (parts[0])
    {
        case "name": scene.nameField.onEndEdit.Invoke(parts.Length > 1 ? parts[1] : ""); break;
        case "avatar":
            Host.Send(scene.playerPanel.gameObject, "OnPointerClick");
            Host.Frame();
            Host.Send(scene.avatarIcons[int.Parse(parts[1], CultureInfo.InvariantCulture)].gameObject, "OnPointerClick");
            break;
        case "language": scene.menu.ChangeLanguage(); break;
        case "tip": scene.advisor.NextTip(); break;
        case "campaign": scene.menu.DelayedStart(); break;
        case "scene": scene.menu.DelayedStart(int.Parse(parts[1], CultureInfo.InvariantCulture)); break;
        case "exit": scene.menu.DelayedExit(); break;
        default:
            Console.WriteLine($"unknown action '{action}': name=<text> avatar=<0-35> language tip campaign scene=<index> exit");
            return 2;
    }
    Host.Run(1.6f);
    if (loaded is int index)
    {
        Console.WriteLine($"{action}: scene {index} loads (level {Store.CURRENT_LEVEL}, enemy level {Store.ENEMY_LEVEL}, deadline {Store.DEADLINE}, retreat {Store.RETREAT})");
        break;
    }
    if (Host.QuitRequests > 0)
    {
        Console.WriteLine($"{action}: progress saved, the game quits");
        break;
    }
    Show(action);
}
foreach (string error in Host.Errors) Console.WriteLine("engine error: " + error);
return Host.Errors.Count == 0 ? 0 : 1;

void Show(string after)
{
    Text Label(string field) => scene.glory.Get<Text>(field);
    Console.WriteLine($"{after}: [{Label("campaignButtonText").text}] [{Label("freeGameText").text}] [{Label("bonusopediaText").text}] [{Label("creditButtonText").text}] [{Label("exitButtonText").text}] language [{Label("activeLanguageText").text}]");
    Console.WriteLine($"  player \"{Label("playerNameText").text}\", avatar {Store.AVATAR_INDEX} (portrait {scene.portrait.sprite?.name}), postulates {Label("postulateValueText").text}, glory {Label("unusedGloryValueText").text}");
    Console.WriteLine($"  advisor: {scene.advisor.Get<Text>("tipText").text}");
}
