/*
 * Moves the player model forward until it reaches the kick spot, driving its animator during the
 * run, and then calls the ball's Shoot. ResetCharacter returns the model to its start for the next
 * attempt.
 */
using System.Collections;
using UnityEngine;

public class Character : MonoBehaviour
{
    public static Character Instance;

    private Animator animator;
    private Vector3 initPos;
    private float kickPosZ;
    private float speed;
    private float worldSpeed;

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        initPos = transform.position;
        kickPosZ = -1;
        worldSpeed = 8;
        animator.SetBool("Grounded", true);
    }

    public void ResetCharacter()
    {
        transform.position = initPos;
    }

    public void CharacterRunUp()
    {
        StartCoroutine(CharacterRun());
    }

    private IEnumerator CharacterRun()
    {
        speed = 1;
        // Runs at 8 units per second until z reaches -1. If the model starts at or past that
        // point, the kick happens at once, inside the CharacterRunUp call.
        while (transform.position.z < kickPosZ)
        {
            animator.SetFloat("MoveSpeed", speed);
            transform.Translate(worldSpeed * Time.deltaTime * Vector3.forward);
            yield return null;
        }

        speed = 0;
        animator.SetFloat("MoveSpeed", speed);

        // Kick the ball
        animator.SetTrigger("Land");
        Ball.Instance.Shoot();
    }
}
