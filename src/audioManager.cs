/*
 * Keeps horn and button clips and sources, hidden from the inspector; addSoundToScene builds only
 * the button source.
 */
using UnityEngine;

public class audioManager : MonoBehaviour {
    [HideInInspector]
    public AudioClip hornSound;
    [HideInInspector]
    public AudioClip buttonSound;
    [HideInInspector]
    public AudioSource hornSoundSource;
    [HideInInspector]
    public AudioSource buttonSoundSource;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Each call adds a new AudioSource to this object; the horn source is not created here.
    /// </summary>
    public void addSoundToScene()
    {
        buttonSoundSource = gameObject.AddComponent<AudioSource>();
        buttonSoundSource.clip = buttonSound;
        buttonSoundSource.rolloffMode = AudioRolloffMode.Custom;
        buttonSoundSource.Stop();
    }

}
