/*
 * Keeps one instance across scene loads to carry the master volume, which starts at 1. Any later
 * copy destroys itself.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
    public static DataManager Instance;
    [HideInInspector] public float masterVolume;

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        masterVolume = 1;
    }
}
