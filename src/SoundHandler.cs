using UnityEngine;

/// <summary>
/// Plays the music and the sound effects. Made in the Title scene and kept across scenes; it
/// starts the menu music there.
/// </summary>
public class SoundHandler : MonoBehaviour
{
    static SoundHandler _instance;
    public static SoundHandler Instance { get { if (_instance == null) _instance = FindObjectOfType(typeof(SoundHandler)) as SoundHandler; return _instance; } }

    // One clip for each SOUND_CLIP, in its order.
    public AudioClip[] clips;
    public AudioSource musicSource;
    public AudioSource effectSource;

    [HideInInspector]
    public Transform JetSkiTransform;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        RequesttoReplaceMusic(SOUND_CLIP.SD_MENU_BG, 1f);
    }

    public void playSound(float index)
    {
        effectSource.PlayOneShot(clips[(int)index]);
    }

    public void RequesttoReplaceMusic(SOUND_CLIP clip, float volume)
    {
        musicSource.Stop();
        musicSource.clip = clips[(int)clip];
        musicSource.volume = volume;
        musicSource.Play();
        SoundManager.currentMusicClip = clip;
    }

    /// <summary>
    /// Stops the clip only where it plays on that transform.
    /// </summary>
    public void RequestToSoundStop(SOUND_CLIP clip, Transform source)
    {
        AudioSource audio = source.GetComponent<AudioSource>();
        if (audio && audio.clip.name == clip.ToString())
        {
            audio.Stop();
        }
    }
}
