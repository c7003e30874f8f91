using UnityEngine;

public class DialoguePortrait : MonoBehaviour
{
    public Texture2D dialoguePortrait;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnGUI()
    {
        // Centered with integer division: a 1920x1080 screen and a 400x300 portrait put the
        // rectangle at (760, 390).
        GUI.DrawTexture(new Rect(Screen.width / 2 - dialoguePortrait.width / 2,
                                    Screen.height / 2 - dialoguePortrait.height / 2,
                                    dialoguePortrait.width, dialoguePortrait.height), dialoguePortrait);
    }
}
