/*
 * Holds the shot parameters set by the slider bars and turns them into an impulse on the ball's
 * Rigidbody. PlayerRun starts the character's run-up, and the run ends by calling Shoot. Shoot
 * spends a life, then waits five seconds to report a miss unless replay mode starts in that time.
 */
using System.Collections;
using UnityEngine;

public class Ball : MonoBehaviour
{
    public static Ball Instance;
    [HideInInspector] public float direction;
    [HideInInspector] public float height;
    [HideInInspector] public float power;

    private Rigidbody ballRb;
    private Vector3 initialPos;

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        ballRb = GetComponent<Rigidbody>();
        initialPos = transform.position;
    }

    public void PlayerRun()
    {
        // Play Build Music first
        string buildMusic = Constants.BUILD_SOUND + GameManager.Instance.musicIndex;
        AudioManager.Instance.PlayMusic(buildMusic);
        Character.Instance.CharacterRunUp();
    }

    public void Shoot()
    {
        // Z is fixed at 1, so direction and height tilt the kick sideways and upward. For example,
        // direction 0.2, height 0.5 and power 10 give an impulse of (2, 5, 10).
        Vector3 direction = new Vector3(this.direction, height, 1);
        ballRb.AddForce(direction * power, ForceMode.Impulse);
        AudioManager.Instance.Play(Constants.KICK_SOUND);
        GameManager.Instance.UpdateLives();

        // Check if goal not scored
        StartCoroutine(CheckFailShot());
    }

    public void BallReset()
    {
        ballRb.isKinematic = true;
        transform.position = initialPos;
        ballRb.isKinematic = false;
    }

    /// <summary>
    /// Applies the same stored impulse as Shoot, but without the kick sound, the life cost or the
    /// miss check.
    /// </summary>
    public void Reshoot()
    {
        Vector3 direction = new Vector3(this.direction, height, 1);
        ballRb.AddForce(direction * power, ForceMode.Impulse);
    }

    private IEnumerator CheckFailShot()
    {
        float time = 0;
        float waitTime = 5;
        bool isReplayMode = false;

        // Replay mode is latched once seen. ResetShot may clear it before five seconds pass, and
        // the miss must still not be reported.
        while (time < waitTime)
        {
            if (GameManager.Instance.isReplayMode)
            {
                isReplayMode = true;
            }
            time += Time.deltaTime;
            yield return null;
        }

        // Calling this when isReplayMode is false
        if (!isReplayMode)
        {
            GameManager.Instance.CheckFailShot();
        }
    }
}
