/*
 * Restores both volume sliders from saved preferences on start, and the slider handlers push each
 * new value into exposed audio mixer parameters and save it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class Setting : MonoBehaviour
{
    [SerializeField]
    private Slider sfx;
    [SerializeField]
    private Slider _bgMusic;
    [SerializeField]
    private AudioMixer _audioMixer;
    [SerializeField]
    private AudioMixer _TrainAudioMixer;
    // Start is called before the first frame update
    void Start()
    {
        // A key that was never saved reads as 0.
        sfx.value = PlayerPrefs.GetFloat("Sfx");
        _bgMusic.value = PlayerPrefs.GetFloat("bgMusic");
    }

    public void sfxHandler(float value) {
        _audioMixer.SetFloat("FX",value);
        // One slider value drives both mixers, so effects and train audio change together.
        _TrainAudioMixer.SetFloat("TrainAudio",value);
        PlayerPrefs.SetFloat("Sfx",sfx.value);
    }
    public void musicHandler(float value) {
        _audioMixer.SetFloat("bgMusic",value);
        PlayerPrefs.SetFloat("bgMusic",_bgMusic.value);
    }
}
