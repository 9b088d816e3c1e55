/*
 * Plays one-shot sound effects through a single AudioSource on an object that survives scene
 * loads. Callers reach it through Instance, which finds an existing controller or creates one.
 * Awake keeps the first controller and destroys later copies. The source's volume follows the
 * stored sound-effect setting: 0.5 when on, 0 when off. PlayerPrefsController re-applies that
 * volume whenever it toggles the setting.
 */
using UnityEngine;

public class EffectMusicController : MonoBehaviour
{
    private static EffectMusicController instance;
    private GameObject cameraTemp;
    private AudioSource audioSrc;
    private AudioClip buttonAudioClip;
    public static EffectMusicController Instance
    {
        get
        {
            // Lazily finds any controller in the scene, or else builds a fresh GameObject;
            // AddComponent runs Awake on the new component, and Awake registers it.
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(EffectMusicController)) as EffectMusicController;
                if (instance == null)
                {
                    instance = new GameObject("AudioController").AddComponent<EffectMusicController>();
                }

            }
            return instance;
        }
    }

    // Use this for initialization
    void Awake()
    {
        cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");

        // The first controller to wake keeps itself and its object across level loads. A later
        // copy, for example from a reloaded scene, destroys its whole GameObject and returns
        // before Setup runs.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

            buttonAudioClip = (AudioClip)Resources.Load("button_click");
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

        // Volume is set only when this method adds the source; an AudioSource already on the
        // object keeps its own volume until CheckSoundEffectState runs.
        if (audioSrc == null)
        {
            audioSrc = gameObject.AddComponent<AudioSource>();
            audioSrc.playOnAwake = false;
            CheckSoundEffectState();
        }
    }

    public void Play(AudioClip clip)
    {
        if (camera == null)
        {
            cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
        }
        // Moves this object to the main camera's position before each one-shot, so the sound plays
        // from where the camera is.
        this.gameObject.transform.position = cameraTemp.transform.position;
        audioSrc.PlayOneShot(clip);
    }
    public void Stop()
    {
        audioSrc.Stop();
    }
    public void PlayButtonAudio()
    {
        if (camera == null)
        {
            cameraTemp = GameObject.FindGameObjectWithTag("MainCamera");
        }
        this.gameObject.transform.position = cameraTemp.transform.position;
        audioSrc.PlayOneShot(buttonAudioClip);
    }

    public void CheckSoundEffectState()
    {
        if(PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn)
        {
            audioSrc.volume = 0.5f;

        }
        else
        {
            audioSrc.volume = 0;
 
        }
    }
}
