/*
 * Plays music and sound effects on two sources, either at once or with a fade that lowers the
 * target's volume, swaps in a queued clip and raises it again. The Play and Stop methods with fade
 * only set fadeRequested, the target source and the clip to load; Update then carries the fade out
 * over later frames. Both sources share one set of fade fields.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    /// <summary>
    /// The first Awake sets this; later copies are not reachable through instance.
    /// </summary>
    private static SoundManager _instance;

    public AudioSource musicPlayer;
    public AudioSource sfxPlayer;
    public bool fadeRequested = false;
    private AudioSource targetAudioSource;
    /// <summary>
    /// Grows each frame by fadeStep times deltaTime and serves as the Lerp factor.
    /// </summary>
    private float volumeStep = 0;
    private AudioClip audioFileToLoad;
    public float fadeStep = 1f;
    public float fade = 1f;
    /// <summary>
    /// fadeOut flips when the clip is swapped, for the fade back in; every fade ends ready to fade out.
    /// </summary>
    private bool fadeOut = true;

    public static SoundManager instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    void Update()
    {
        if (fadeRequested)
        {
            if (fadeOut)
            {
                volumeStep += (fadeStep * Time.deltaTime);
                // Lerping toward -1 rather than 0 lets fade reach zero; e.g. fade 1 with
                // volumeStep 0.5 gives 0, ending the fade-out.
                fade = Mathf.Lerp(fade, -1, volumeStep);
                targetAudioSource.volume = fade;
                if (fade <= 0)
                {
                    if (audioFileToLoad != null)
                    {
                        targetAudioSource.Stop();
                        targetAudioSource.clip = audioFileToLoad;
                        targetAudioSource.Play();
                        // fade stays at or below 0 here, and the fade-in starts from a factor of
                        // 0.1.
                        volumeStep = 0.1f;
                        fadeOut = !fadeOut;
                    }
                    else {
                        // With no clip queued, as from StopMusic, the fade-out ends by stopping
                        // the source.
                        ResetFadeAndStop();
                    }
                }
            }
            else
            {
                volumeStep += (fadeStep * Time.deltaTime);
                // The target of 2 likewise lets fade reach 1; e.g. fade 0 with volumeStep 0.5
                // gives 1.
                fade = Mathf.Lerp(fade, 2, volumeStep);
                targetAudioSource.volume = fade;
                if (fade >= 1)
                {
                    ResetFade();
                }
            }
        }
    }

    private void ResetFade() {
        fadeRequested = false;
        audioFileToLoad = null;
        fadeOut = true;
        fade = 1;
        // Volume is set to 1 when a fade ends, replacing any level from SetMusicVolume or
        // SetSoundVolume.
        targetAudioSource.volume = 1;
        volumeStep = 0.1f;
    }

    private void ResetFadeAndStop() {
        targetAudioSource.Stop();
        ResetFade();
    }

    public void PlaySfx(AudioClip audioClip, bool loop = false, bool fade = false) {
        // A faded request leaves the current clip playing so it can fade out first.
        if (sfxPlayer.isPlaying && !fade){
            sfxPlayer.Stop();
        }
        if (fade)
        {
            audioFileToLoad = audioClip;
            fadeRequested = true;
            targetAudioSource = sfxPlayer;
        }
        else
        {
            sfxPlayer.clip = audioClip;
            sfxPlayer.Play();
        }
    }

    public void StopMusic(bool fade = false)
    {
        if (!fade) {
            musicPlayer.Stop();
        }
        else {
            fadeRequested = true;
            targetAudioSource = musicPlayer;
        }
        
    }

    public void PlayMusic(AudioClip audioClip, bool loop = true, bool fade = false)
    {
        // Applied at once, so during a faded switch the outgoing clip already uses the new loop
        // setting.
        musicPlayer.loop = loop;
        if (musicPlayer.isPlaying && !fade)
        {
            musicPlayer.Stop();
        }

        if (fade)
        {
            audioFileToLoad = audioClip;
            fadeRequested = true;
            targetAudioSource = musicPlayer;
        }
        else
        {
            musicPlayer.clip = audioClip;
            musicPlayer.Play();
        }
    }

    public void SetMusicVolume(float volume)
    {
        // Values outside 0 to 1 are clamped, e.g. 1.5 becomes 1.
        volume = Mathf.Clamp(volume, 0, 1);

        musicPlayer.volume = volume;
    }

    public void SetSoundVolume(float volume)
    {
        volume = Mathf.Clamp(volume, 0, 1);
        sfxPlayer.volume = volume;
    }
    
}
