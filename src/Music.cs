using UnityEngine;

[System.Serializable]
public class Music
{
    public string name;
    public AudioClip clip;
    public bool loop;
    public float volume = 1f;
}
