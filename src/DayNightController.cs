/*
 * Lights the scene as night or day at start: always night during a sabotage, otherwise a coin
 * flip. SetLight uses the chosen index, 0 for night and 1 for day, across all light arrays. It
 * recolors every building projector and sets the directional light's rotation, color and
 * intensity.
 */
using UnityEngine;

public class DayNightController : MonoBehaviour
{
    [Tooltip("Перечислить все прожекторы на зданиях, освещающие по умолчанию")]
    [SerializeField] private Light[] defaultLights;
    [Tooltip("Перечислить свет прожектором по умолчанию для ночи и для дня")]
    [SerializeField] private Color[] projectorsColor;

    private Color[] mainLightColors = new Color[] { new Color(0f, 0.6117f, 0.8509f), new Color(0.7452f, 0.5186f, 0.4113f) };
    private Vector3[] mainLightRotation = new Vector3[] { new Vector3(30f, 310f, 0), new Vector3(47f, 250f, 0) };
    private float[] mainLightIntense = new float[] { 1, 2.5f};

    [SerializeField] private GameObject directionalLightGO;
    private Light directionalLight;
    private Transform directionalTransfom;
    private void Start()
    {
        directionalLight = directionalLightGO.GetComponent<Light>();
        directionalTransfom = directionalLightGO.GetComponent<Transform>();
        if (Store.SABOTAGE) //start in Night
        {
            SetLight(0);
        }
        else
        {
            // Random.Range with int arguments excludes the upper bound, so this returns 0 or 1.
            if (Random.Range(0, 2) == 0) //sart in Night
            {
                SetLight(0);
            }
            else //start Day
            {
                SetLight(1);
            }
        }
    }
    private void SetLight(int v)
    {
        // projectorsColor needs at least two entries, night at index 0 and day at index 1.
        foreach (var light in defaultLights)
        {
            light.color = projectorsColor[v];
        }
        directionalTransfom.rotation = Quaternion.Euler(mainLightRotation[v]);
        directionalLight.color = mainLightColors[v];
        directionalLight.intensity = mainLightIntense[v];
    }
}
