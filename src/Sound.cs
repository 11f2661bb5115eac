/*
 * Inspector settings for one sound effect, whose source AudioManager fills in at startup.
 */
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    [HideInInspector] public AudioSource source;
    public AudioClip clip;
    public bool loop;
    public float volume = 1f;
    public float pitch = 1f;
}
