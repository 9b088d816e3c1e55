using UnityEngine;

/// <summary>
/// Background-music player kept as one object across scene loads; every caller goes through Instance.
/// </summary>
public class BackgroundMusicController : MonoBehaviour
{
    private static BackgroundMusicController instance;
    private AudioSource audioSrc;
    /// <summary>
    /// Looks in the scene first and only builds a new "BackgroundMusicController" object when none
    /// exists, so callers never get null.
    /// </summary>
    public static BackgroundMusicController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(BackgroundMusicController)) as BackgroundMusicController;
                if (instance == null)
                {
                    instance = new GameObject("BackgroundMusicController").AddComponent<BackgroundMusicController>();
                }

            }
            return instance;
        }
    }

    void Awake()
    {
        // The first instance survives scene loads; any later copy from a reloaded scene destroys
        // itself so only one AudioSource plays music.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            if (instance != this)
            {
                Destroy(this.gameObject);
                return;
            }
        }
        this.Setup();
    }
    void Setup()
    {
        if (audioSrc == null)
        {
            audioSrc = gameObject.GetComponent<AudioSource>();
        }
        if (audioSrc == null)
        {
            audioSrc = gameObject.AddComponent<AudioSource>();
            audioSrc.playOnAwake = false;
            audioSrc.loop = true;
            CheckBGMusicState();
        }
    }

    /// <summary>
    /// Swaps in the clip and loops it; the clip that is already playing goes on without a restart.
    /// </summary>
    public void Play(AudioClip clip)
    {
        if (audioSrc.clip == clip && audioSrc.isPlaying)
        {
            return;
        }
        audioSrc.Stop();
        audioSrc.clip = clip;
        audioSrc.Play();
    }

    /// <summary>
    /// On plays at half volume, off mutes by setting volume to zero rather than stopping playback.
    /// </summary>
    public void CheckBGMusicState()
    {
        if (PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn)
        {
            audioSrc.volume = 0.5f;
        }
        else
        {
            audioSrc.volume = 0;
        }
    }
}
