/*
 * Grows the ball lightning in and shrinks it out, each over one second, fading the ball's
 * AudioSource volume along with the scale. Enabling this object places the ball at a random point
 * at y 2.5, grows it from 0.1 to 0.8 and then starts its movement. Deactivate shrinks it from its
 * current size back to 0.1, then hides the ball and the walls, gives the move back to the player
 * and disables this object. The next enable therefore repeats the whole sequence.
 */
using UnityEngine;

public class BallLightningController : MonoBehaviour {
    [SerializeField] GameObject ball;
    [SerializeField] GameObject invisbleWalls;
    [Tooltip("После завершения активности шаровой молнии игрок снова получает право хода")]
    [SerializeField] GameManager gameManager;
    BallLightning ballLightning;
    AudioSource audioSource;

    Vector3 startScale, finishScale, tempScale;
    float startVolume, finalVolume, tempVolume;
    float startTime, u;

    bool sizeChange;
    bool increase;

    void Awake() {
        ballLightning = ball.GetComponent<BallLightning>();
        audioSource = ball.GetComponent<AudioSource>();
    }

    private void OnEnable() {
        ball.transform.position = new Vector3(Random.Range(-1, 3), 2.5f, Random.Range(7.5f, 11.5f));
        ball.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        ball.SetActive(true);
        invisbleWalls.SetActive(true);
        StartIncrease();
    }

    public void Deactivate() {
        StartDecrease();
    }

    void StartIncrease() {
        startScale = new Vector3(0.1f, 0.1f, 0.1f);
        finishScale = new Vector3(0.8f, 0.8f, 0.8f);
        startVolume = 0f;
        finalVolume = 1f;
        startTime = Time.time;
        sizeChange = true;
        increase = true;
    }

    void StartDecrease() {
        startScale = ball.transform.localScale;
        finishScale = new Vector3(0.1f, 0.1f, 0.1f);
        startVolume = 1f;
        finalVolume = 0f;
        startTime = Time.time;
        sizeChange = true;
        increase = false;
    }


    void Update() {
        if (!sizeChange) { return; }

        // Dividing by 1f makes each transition last one second; halfway through a growth the scale
        // is 0.45 and the volume is 0.5.
        u = (Time.time - startTime) / 1f;
        tempScale = (1f - u) * startScale + u * finishScale;
        tempVolume = (1 - u) * startVolume + u * finalVolume;

        ball.transform.localScale = tempScale;
        audioSource.volume = tempVolume;

        if (u >= 1f) {
            sizeChange = false;
            if (increase) {
                ballLightning.DelayedStart();
            } else {
                ball.SetActive(false);
                invisbleWalls.SetActive(false);
                gameManager.GiveMoveToPlayer();
                gameObject.SetActive(false);
            }
        }
    }
}
