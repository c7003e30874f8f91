/*
 * Picks random wind parameters in Awake and writes them as shader floats to every listed nature
 * material. A single random factor interpolates all four values inside their limiter ranges, so a
 * strong wind also comes with a fast wind and strong small gusts. WindRandomazer is public and can
 * be called again to roll new values and reapply them.
 */
using UnityEngine;

public class ChangeWind : MonoBehaviour
{
    [Header("Параметры тестовые")]
    [SerializeField]
    private float windStrength = 0.5f;
    [SerializeField]
    private float windSpeed = 0.1f;
    [SerializeField]
    private float smallWindSpeed = 0.2f;
    [SerializeField]
    private float smallWindStrength = 0.05f;

    [Header("Пределы изменения параметров ветра. Силы и скорости")]
    [SerializeField]
    private Vector2 windStrengthLimiter = new Vector2(0.5f, 1.5f);
    [SerializeField]
    private Vector2 windSpeedLimiter = new Vector2(0.1f, 2.5f);
    [SerializeField]
    private Vector2 smallWindSpeedLimiter = new Vector2(0.2f, 0.25f);
    [SerializeField]
    private Vector2 smallWindStrengthLimiter = new Vector2(0.05f, 0.25f);

    [Header("Сюда нужно добавить ссылки на материалы синти природа. Которые использованы на сцене")]
    [SerializeField]
    private Material[] natureMaterials;

    private void Awake()
    {
        WindRandomazer();
    }

    public void WindRandomazer()
    {
        // The same rand drives all four interpolations; for example rand 0.5 gives windStrength
        // 1.0 and windSpeed 1.3 with the default limiters.
        float rand = Random.Range(0f, 1f);
        windStrength = windStrengthLimiter.x * (1f - rand) + windStrengthLimiter.y * rand;
        windSpeed = windSpeedLimiter.x * (1f - rand) + windSpeedLimiter.y * rand;
        smallWindSpeed = smallWindSpeedLimiter.x * (1f - rand) + smallWindSpeedLimiter.y * rand;
        smallWindStrength = smallWindStrengthLimiter.x * (1f - rand) + smallWindStrengthLimiter.y * rand;

        ResetWindParamters();
    }

    private void ResetWindParamters()
    {
        // Each material receives the same four values, and every renderer that uses one of these
        // materials shows the change.
        for (int i = 0; i < natureMaterials.Length; i++)
        {
            natureMaterials[i].SetFloat("_WindStrength", windStrength);
            natureMaterials[i].SetFloat("_WindSpeed", windSpeed);
            natureMaterials[i].SetFloat("_smallWindSpeed", smallWindSpeed);
            natureMaterials[i].SetFloat("_smallWindStrength", smallWindStrength);
        }
    }

}
