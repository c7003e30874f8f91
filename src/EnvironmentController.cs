/*
 * Builds the level's look in Awake. It picks a random skybox from the acid-rain list or the normal
 * list, enables one of two rain effects in acid mode, spawns a random landscape with a matching
 * sun rotation, and starts a random combat track on the main camera's AudioSource. When acid
 * damage is 0, it also subscribes AcidHurt to Observer.TraversedLine.
 */
using UnityEngine;

public class EnvironmentController : MonoBehaviour
{
    [Tooltip("Перечислить только дождливые скайбоксы, для режима кислотные дожди")]
    [SerializeField]
    private Material[] possibleSkyboxMaterialAcidRain;
    [Tooltip("Перечислить все скайбоксы, когда дождей нет")]
    [SerializeField]
    private Material[] possibleSkyboxMaterial;
    [SerializeField]
    private GameObject[] possibleLandscapePrefabs;
    [SerializeField]
    private PlayerHunter playerHunter;
    [SerializeField]
    private GameObject orangeAcidRain;
    [SerializeField]
    private GameObject redAcidRain;

    [Tooltip("Указать ссылку на источник света")]
    [Header("Блок связанный с солнечным светом")]
    [SerializeField]
    private Transform directLighttransform;
	/// <summary>
	/// Both sun arrays are indexed by the chosen landscape index, so each needs an entry for every
	/// prefab in possibleLandscapePrefabs.
	/// </summary>
	[Tooltip("Варинаты солнечного поворота А")]
	[SerializeField]
    private Vector3[] sunRotationsA;
	[Tooltip("Варинаты солнечного поворота А")]
	[SerializeField]
    private Vector3[] sunRotationsB;

    private AudioSource levelMelody;
    private Camera mainCam;
    private int linesCounter = 0;

    void Awake()
    {
        mainCam = Camera.main;
        if (SturmModificator.ACID)
        {
            RenderSettings.skybox = possibleSkyboxMaterialAcidRain[Random.Range(0, possibleSkyboxMaterialAcidRain.Length)];
           
            if (SturmModificator.ACID_DAMAGE == 0)
            {
                Observer.TraversedLine.AddListener(AcidHurt);
                orangeAcidRain.SetActive(true);
            }
            else
            {
                // The red-rain branch adds no AcidHurt listener.
                redAcidRain.SetActive(true);
            }
        }
        else
        {
            RenderSettings.skybox = possibleSkyboxMaterial[Random.Range(0, possibleSkyboxMaterial.Length)];
           
        }

        ChoseLandscape();
        levelMelody = mainCam.GetComponent<AudioSource>();
        levelMelody.clip = AudioRepository.RANDOM_COMBAT_AUDIO;
        levelMelody.Play();
        
    }

   private void ChoseLandscape() 
   {
       int index;
       if (SturmModificator.ACID)
       {
            // The int maximum is exclusive and acid mode starts at 1, so landscape 0 is never used
            // with acid rain; with 4 prefabs, acid mode picks 1 to 3.
            index = Random.Range(1, possibleLandscapePrefabs.Length);
       }
       else
       {
            index = Random.Range(0, possibleLandscapePrefabs.Length); 
       }

        Instantiate(possibleLandscapePrefabs[index]);
        SetSunAngles(index); 
   }
    private void SetSunAngles(int n)
    {
        // An even 0/1 choice between the A and B rotation sets.
        if (Random.Range(0, 2) == 0)
        {
            directLighttransform.rotation = Quaternion.Euler(sunRotationsA[n]);
        }
        else
        {
            directLighttransform.rotation = Quaternion.Euler(sunRotationsB[n]);
        }

    }


    private void AcidHurt()
    {
        // Damage lands on every fifth traversed line (5, 10, 15...), as a −1 floating score shown
        // at the player's screen position.
        linesCounter++;
        if (linesCounter % 5 == 0)
        {
           playerHunter.CreateFloatingScore(-1, mainCam.WorldToScreenPoint(playerHunter.transform.position));
           AudioRepository.HurtSound();
           playerHunter.HurtAnmation();
        }
    }
}
