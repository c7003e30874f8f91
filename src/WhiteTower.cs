using UnityEngine;

/// <summary>
/// Tower that drops onto a lane, waits, then slides along z clearing traps and absorbing pickups
/// until it hits an enemy or reaches the end.
/// </summary>
public class WhiteTower : MonoBehaviour
{
    Vector3 pS; // pS=PointStart - начальная позиция на походе
    Vector3 pM; // pM=PointMiddle - середина анимации притяжения игровой фигуры 
    Vector3 pE; // pE=PointEnd - конечный пункт анимации
    // все расчёты будут при z = 0

    readonly float timeOnFall = 0.5f;
    readonly float timeOnMove = 1.5f;
    float zEndPosition = 7.7f; //нормальная координата
    bool fall; // для примитивной анимации
    bool move; // для примитивной анимации
    float startTime; // типа старт анимации для отслеживания продолжительности при активации функций в Update()
    float needToWait; // это из-за того, что нельзя изменить одну с помощью делегата, так как у них должна быть общая выборка массива
    SupportSpawner supportSpawner;
    SimpleSpawner simpleSpawner;
    Absorber absorber;
    /// <summary>
    /// Must run before DelayedStart; it sets the spawner references and the lane end.
    /// </summary>
    public void DStart(SupportSpawner sS, SimpleSpawner sSpa, float zEpos, Absorber aBs)
    {
        supportSpawner = sS;
        simpleSpawner = sSpa;
        zEndPosition = zEpos;
        absorber = aBs;
    }
    /// <summary>
    /// The drop runs from height 5 to 1.6 at the given x and z 0, then the slide goes to
    /// zEndPosition.
    /// </summary>
    public void DelayedStart(float xCor, float delay)
    {
        pS = new Vector3(xCor,5,0);
        pM = new Vector3(xCor, 1.6f,0);
        pE = new Vector3(xCor, 1.6f, zEndPosition);        
         fall = true;
        startTime = Time.time;
        needToWait = delay;
    }
    
    private void FixedUpdate()
    {
        if (fall)
        {
            float progress = (Time.time - startTime) / timeOnFall;
            Vector3 dV = pS * (1 - progress) + (progress * pM);
            transform.position = dV;
            if (progress >= 1)
            {
               transform.position = pM; 
               fall = false;
               supportSpawner.PlaceSound();
               // The needed wait is applied only once the drop has landed.
               Invoke("StartMove",needToWait);
            }
        } else if (move)
        {
            float progress = (Time.time - startTime) / timeOnMove;
            Vector3 dV = pM * (1 - progress) + (progress * pE);
            transform.position = dV;
            if (progress >= 1)
            {
                Deactivate();
            }
        }
    }
    private void StartMove()
    {
        move = true;
        startTime = Time.time;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Enemy"))
        {
            Deactivate();
        }
        else if (other.CompareTag("TrapFlith") || other.CompareTag("TrapEnergy") || other.CompareTag("TrapSpike")) // удаление ловушек
        {
            AudioRepository.PlaySound("FallInTrap");
            simpleSpawner.RemoveBonus(other.gameObject);
            simpleSpawner.DecreaseTrapsNubmer();
            other.GetComponent<TrapEffectManager>().ClearTrap();
            Destroy(other.gameObject);
        }
        else if (other.CompareTag("PowerUp")) // поглощения заклинаний на линии
        {
            absorber.AbsorbPowerUp(other.gameObject, this.transform, AbsorberType.support);
        }
        else if (other.CompareTag("Ghost")) // поглощения призраков
        {
            absorber.AbsorbPowerUp(other.gameObject, this.transform, AbsorberType.support);
        }
        else if (other.CompareTag("Postulate"))
        {
            absorber.AbsorbPostulate(other.gameObject, this.transform, AbsorberType.ball);
        }
    }
    /// <summary>
    /// Both flags are reset so a reused tower does not resume its old animation.
    /// </summary>
    private void Deactivate()
    {
        fall = false;
        move = false;
        CancelInvoke("StartMove");
        supportSpawner.DeactivateTower(this);
    }
}
