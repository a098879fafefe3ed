/*
 * Plays a random listed clip on the attached AudioSource, at start when enabled and on each Play
 * call.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundRandomizer : MonoBehaviour
{
    [SerializeField] private bool playOnStart = true;
    [SerializeField] private List<AudioClip> sounds;
    private AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Start()
    {
        if(playOnStart)
            Play();
    }

    public void Play()
    {
        // Integer Range excludes Count, so every index is reachable.
        audioSource.clip = sounds[Random.Range(0,sounds.Count)];
        audioSource.Play();
    }
}
