/*
 * Sweeps a purifying wall forward over 2 seconds after each enable, removing the traps it touches
 * and, in figure set 3, killing enemies.
 */
using UnityEngine;

public class Purify : MonoBehaviour
{
    [SerializeField]
    private SimpleSpawner simpleSpawner;
    private Vector3 startPos = new Vector3(1f, 2.4f, -3.7f);
    private Vector3 finishPos = new Vector3(1f, 2.4f, 26f);
    private float startTime; 
    private void OnEnable() 
    {
        startTime = Time.time;
    }

    private void Update()
    {
        // u reaches 1 after 2 s; for example, 1 s gives z = 11.15.
        float u = (Time.time - startTime) / 2f;  
        Vector3 targetPos = (1 - u) * startPos + u * finishPos;
            transform.position = targetPos;
        
        if(u >= 1)
        {
            transform.position = finishPos;

            // At the end of the sweep the wall turns off spawner collider interaction and then
            // disables itself.
            simpleSpawner.InterActWithColliders(false); 


            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // For each of the three trap tags, the trap is first taken out of the spawner's bonus
        // tracking, its effect is cleared, and then it is destroyed and the trap count lowered.
        if(other.gameObject.CompareTag("TrapFlith") || other.gameObject.CompareTag("TrapEnergy") || other.gameObject.CompareTag("TrapSpike"))
        {
            AudioRepository.PlaySound("TrapAbsorbtion");
            simpleSpawner.RemoveBonus(other.gameObject);
            other.GetComponent<TrapEffectManager>().ClearTrap();
            Destroy(other.gameObject);
            simpleSpawner.DecreaseTrapsNubmer();
        }
        else if(other.gameObject.CompareTag("Enemy") && Store.FIGURE_SET_INDEX == 3)
        {
            other.gameObject.GetComponent<EnemyFigure>().Execute(DeactivateStatus.killedByLava);
        }
    }
}
