/*
 * Holds the audio sources and clips and plays them by index: themes replace the clip on theme,
 * while effects and voices go to efeitos as one-shots, leaving the theme running.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioSource theme, efeitos;
    public AudioClip[] temas, vozes;
    public AudioClip defesa, loser;

    private void Awake()
    {
        // The first instance stays; later ones are not registered.
        if (instance == null)
        {
            instance = this;
        }
    }

    public void PlayTheme(int i)
    {
        theme.clip = temas[i];
        theme.Play();
    }

    public void PlaySounds(AudioClip clip)
    {
        efeitos.PlayOneShot(clip);
    }

    public void PlaySoundsVoz(int i)
    {
        efeitos.PlayOneShot(vozes[i]);
    }
}
