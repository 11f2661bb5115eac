/*
 * Plays named sound effects and music tracks from lists set in the Inspector, and ties music
 * volume to a master volume that is kept in DataManager. Each Sound gets its own AudioSource in
 * Awake. All music shares the AudioSource already on this GameObject, so starting a track replaces
 * the one playing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    public Sound[] sounds;
    public Music[] musics;
    [HideInInspector] public float masterVolume;

    [SerializeField] private Slider volumeSlider;

    private AudioSource musicAudioSource;

    private void Awake()
    {
        Instance = this;

        musicAudioSource = GetComponent<AudioSource>();

        // A separate source per effect lets effects overlap each other and the music. Their volume
        // is not scaled by masterVolume.
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    private void Start()
    {
        if (musics.Length > 0)
        {
            masterVolume = DataManager.Instance.masterVolume;
            volumeSlider.value = masterVolume;
        }
    }

    public void ChangeVolume(float volume)
    {
        masterVolume = volume;
        DataManager.Instance.masterVolume = masterVolume;

        // The loaded track is found by matching clips. For example, master 0.5 with a track volume
        // of 0.8 gives 0.4.
        Music playingMusic = Array.Find(musics, music => music.clip == musicAudioSource.clip);
        if (playingMusic != null)
        {
            musicAudioSource.volume = masterVolume * playingMusic.volume;
        }
    }

    public void Play(string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound: " + name + " not found");
            return;
        }
        s.source.Play();
    }

    public void PlayMusic(string name)
    {
        Music m = Array.Find(musics, music => music.name == name);
        if (m == null)
        {
            Debug.LogWarning("Music: " + name + " not found");
            return;
        }

        musicAudioSource.clip = m.clip;
        musicAudioSource.volume = m.volume * masterVolume;
        musicAudioSource.loop = m.loop;
        musicAudioSource.Play();
    }

    public void StopMusic()
    {
        musicAudioSource.Stop();
    }
}
