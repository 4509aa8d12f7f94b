/*
 * Starts the background music when the scene loads and plays a death or win sound based on the
 * player's static state flags.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    [Header("Sources")]
    [Tooltip("Insert audio sources")]
    [SerializeField] private AudioSource
        musicSource,
        sfxSource;

    [Header("Audio Clips")]
    [Tooltip("Insert audio Clips")]
    [SerializeField] private AudioClip
        backgroundMusic,
        deathSound,
        winSound;
    void Start()
    {
        musicSource.clip = backgroundMusic;
        musicSource.Play();

        if (!PlayerController.Alive)
        {
            sfxSource.clip = deathSound;
            sfxSource.Play();
        }

        // Both checks share one source, so if both flags hold, the win clip replaces the death
        // clip.
        if (PlayerController.Won)
        {
            sfxSource.clip = winSound;
            sfxSource.Play();
        }
    }
}
