/*
 * Reports each collision with the ball to GameManager as a post hit.
 */
using UnityEngine;

public class Post : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag(Constants.BALL_TAG))
        {
            GameManager.Instance.HitPost();
        }
    }
}
