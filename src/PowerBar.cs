using UnityEngine;

public class PowerBar : MonoBehaviour
{
    public Texture2D powerBarGraphic;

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
        // Centered horizontally, bottom edge 5 pixels above the screen: 1080 high with a 64-pixel
        // bar gives y = 1011.
        GUI.DrawTexture(new Rect(Screen.width / 2 - powerBarGraphic.width / 2,
                                    Screen.height - powerBarGraphic.height - 5,
                                    powerBarGraphic.width, powerBarGraphic.height), powerBarGraphic);
    }
}
