using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 0, the main menu, as the scene file builds it: the kept objects, then the menu with its
/// labels, the name field, the curtains, the player panel, the avatar picker and the advisor.
/// </summary>
public class MainMenuScene
{
    public MainMenu menu;
    public GloryReflector glory;
    public InputField nameField;
    public Animator curtains;
    public PlayerInfoPanel playerPanel;
    public AvatarPanel avatarPanel;
    public AvatarIcon[] avatarIcons = new AvatarIcon[36];
    public Advisor advisor;
    public Image portrait;

    public static MainMenuScene Build()
    {
        KeptObjects.Build();
        MainMenuScene s = new MainMenuScene();
        GameObject canvas = new GameObject("Canvas");
        canvas.SetActive(false);

        s.curtains = SceneKit.Make<Animator>("Curtains", canvas.transform);
        s.nameField = SceneKit.Make<InputField>("NameField", canvas.transform);
        s.portrait = SceneKit.Make<Image>("CurrentAvatar", canvas.transform);

        RectTransform advisorPanel = SceneKit.Make<RectTransform>("Advisor", canvas.transform);
        advisorPanel.anchoredPosition = new Vector2(170, -140);
        s.advisor = advisorPanel.gameObject.AddComponent<Advisor>();
        s.advisor.Set("advisorIndex", 0).Set("numberOfStartTips", 5).Fill();

        s.avatarPanel = SceneKit.Make<AvatarPanel>("AvatarPanel", canvas.transform);
        s.avatarPanel.Set("currentAvatarImage", s.portrait).Set("hisParent", s.avatarPanel.gameObject).Fill(36);
        for (int i = 0; i < s.avatarIcons.Length; i++)
            s.avatarIcons[i] = SceneKit.Make<AvatarIcon>("Avatar" + i, s.avatarPanel).Set("avatarPanel", s.avatarPanel).Set("hisIndex", i);
        s.avatarPanel.gameObject.SetActive(false);

        s.playerPanel = SceneKit.Make<PlayerInfoPanel>("PlayerInfoPanel", canvas.transform)
            .Set("avatarPanel", s.avatarPanel.gameObject).Set("currentAvatarImage", s.portrait);
        s.playerPanel.Fill();
        s.playerPanel.Get<GameObject>("statistics").SetActive(false);

        s.glory = SceneKit.Make<GloryReflector>("GloryReflector", canvas.transform);
        s.glory.Set("advisor", s.advisor).Fill();

        Text campaignLabel = s.glory.Get<Text>("campaignButtonText");
        TextSizeAdjusterMainMenu campaignSize = campaignLabel.gameObject.AddComponent<TextSizeAdjusterMainMenu>().Set("myText", campaignLabel);

        s.menu = SceneKit.Make<MainMenu>("MainMenu", canvas.transform);
        s.menu.Set("curtains", s.curtains.gameObject).Set("gloryReflector", s.glory).Set("inputField", s.nameField)
            .Set("textSizeAdjusterMainMenus", new[] { campaignSize });

        canvas.SetActive(true);
        // The language button keeps the other language's font: it is not one of the canvas's texts.
        Text languageLabel = s.glory.Get<Text>("activeLanguageText");
        s.glory.Set("allTextOnCanvas", System.Array.FindAll(canvas.GetComponentsInChildren<Text>(), t => t != languageLabel));
        return s;
    }
}
