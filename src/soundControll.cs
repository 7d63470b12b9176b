/*
 * Keeps one background music player alive across scene loads. It plays a random clip and picks
 * another once that clip's length has elapsed. At start, mixer volumes are restored from
 * PlayerPrefs, and pausing or unpausing switches mixer snapshots.
 */
using UnityEngine;
using UnityEngine.Audio;

public class soundControll : MonoBehaviour
{
    [SerializeField] AudioClip[] BG_Music;
    [SerializeField] GameObject AudioContainer;
    [SerializeField] AudioMixer mainMixer;

    AudioSource bgMusicSource;
    float wait;
    bool check = false;
    public AudioMixerSnapshot paused, unPaused;
    bool pauseState = false;
    static soundControll instance;
    void Start()
    {
        // The menu loaded again brings a second copy; the one kept from before plays on alone.
        if (instance)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this.gameObject);
        // Playback goes through the AudioSource on AudioContainer's first child.
        bgMusicSource = AudioContainer.transform.GetChild(0).GetComponent<AudioSource>();
        // The saved values are written straight to the exposed mixer parameters, and a missing key
        // reads as 0.
        mainMixer.SetFloat("FX", PlayerPrefs.GetFloat("Sfx"));
        mainMixer.SetFloat("bgMusic", PlayerPrefs.GetFloat("bgMusic"));
        changeSound();


    }


    void Update()
    {
        if (check == true)
        {

            // wait counts down the current clip's length, so a 180-second clip is replaced after
            // about 180 seconds.
            wait -= Time.deltaTime;
        }
        if (wait <= 0 && check == true)
        {
            check = false;
            changeSound();

            Debug.Log("Track Changed");

        }

    }



    void changeSound()
    {
        // The integer Random.Range excludes its upper bound, so every clip index can be chosen and
        // the same clip can repeat.
        int randomBgMusic = Random.Range(0, BG_Music.Length);
        bgMusicSource.clip = BG_Music[randomBgMusic];
        wait = BG_Music[randomBgMusic].length;
        check = true;
        bgMusicSource.Play();

    }





    public void muteSound()
    {
        if (PlayerPrefs.GetInt("soundOnOff") == 0)
        {

        }
    }

    public void sound_()
    {
        if (PlayerPrefs.GetInt("soundOnOff") == 0 && AudioListener.pause == true)
        {
        }
    }

    public void _paused ()
    {
        pauseState = true;
        // The snapshot transition takes 0.01 seconds, so the change is almost instant.
        paused.TransitionTo(.01f);
    }

    public void _UnPaused()
    {
        pauseState = false;
        unPaused.TransitionTo(.01f);
    }






}
