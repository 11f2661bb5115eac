using UnityEngine;

public class Crossbar : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag(Constants.BALL_TAG))
        {
            GameManager.Instance.HitCrossbar();
        }
    }
}
