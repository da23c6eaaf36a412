/*
 * Plays menu hover and select sounds through a child source and music through its own source,
 * exposing the latest instance through a static field. Volumes are reread from player prefs each
 * frame, and a persisting instance survives scene loads until the named level is loaded, when it
 * stops and destroys itself.
 */
using UnityEngine;

public class MenuAudioBehaviour : MonoBehaviour {

    public static MenuAudioBehaviour instance = null;
    public AudioClip selectSound;
    public AudioClip hoverSound;
    private AudioSource sfxPlayer;
    private AudioSource musicPlayer;
    public bool persist = true;
    public string killOnLevelName = "CharacterSelect";
    void Awake()
    {

        sfxPlayer = gameObject.transform.FindChild("SfxPlayer").GetComponent<AudioSource>();
        musicPlayer = gameObject.GetComponent<AudioSource>();
        // Each Awake overwrites instance, so the newest copy is the one menus reach.
        instance = this;
    }

    void Start()
    {
        if (persist)
        {
            DontDestroyOnLoad(gameObject);
        }
    }

    void Update()
    {
        // The 0.6 defaults apply until the keys have been saved.
        musicPlayer.volume = PlayerPrefs.GetFloat("MusicVolume", 0.6f);
        sfxPlayer.volume = PlayerPrefs.GetFloat("SoundVolume", 0.6f);

        if ( persist && Application.loadedLevelName == killOnLevelName) {
            gameObject.GetComponent<AudioSource>().Stop();
            Destroy(gameObject);
        }
    }

    public void PlayHover()
    {
        sfxPlayer.clip = hoverSound;
        sfxPlayer.Play();
    }

    public void PlaySelect()
    {
        sfxPlayer.clip = selectSound;
        sfxPlayer.Play();
    }
}
