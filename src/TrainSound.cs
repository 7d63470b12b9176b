using UnityEngine;
using UnityEngine.Audio;

public class TrainSound : MonoBehaviour {

	// References to our audio sources
	public AudioSource engineSource;
	public AudioSource trackSource;
	public AudioSource brakeSource;
	public AudioSource hornSource;
	public AudioSource targetAudioSource;

	// this performs a linear interpolation of the audio pitch
	// as the train goes from throttle = 0 to max throttle
	public float enginePitchMin;
	public float enginePitchMax = 1.0f;

	public float enginePitch;
	public float engineSpeed;

	
	private float TrainMinSpeed = 0;
	public float TrainMaxSpeed = 200f;
	
	public float targetPitch;
	public float trackPitchMin;
	public float trackPitchMax = 1.0f;
	public float CurrentTrainSpeed;
	

	// references to the cargameplay/traiacceleration script files. We need the train's throttle and speed.
	CarGameplay _cargameplay;
	TraiAcceleration _trainAcceleration;

	// These can be used to apply snapshot effect
	public AudioMixerSnapshot trainOnGround;
	public AudioMixerSnapshot trainOnAir;
	public AudioMixerSnapshot trainInTunnel;
	public AudioMixerSnapshot trainIndoor;
	public AudioMixerSnapshot trainOutDoor;
	public AudioMixerSnapshot pauseSnapshot;


	public bool pauseState;
	int lastActiveSnapshot;

	// Use this for initialization
	void Start () {
	
		// find our references
		_cargameplay = (CarGameplay)FindObjectOfType(typeof(CarGameplay));
		_trainAcceleration = GetComponent<TraiAcceleration>();

		// The loops start one second after Start, but Update still sets pitch on the stopped
		// sources before then.
		Invoke("EnableEngineSound", 1f);
	}

	void EnableEngineSound()
	{
		engineSource.Play();
		trackSource.Play();

		// 5 is above 2, so this reapplies the last environment snapshot, which is ground (0) on
		// the first call.
		changeTrainSnapshot(5);
    }

	// Update is called once per frame
	void Update () {
	
		// get the speed and map it to the audio source pitch
		CurrentTrainSpeed = CarGameplay.GameStart?_cargameplay.speed:0;

		// get the engineSpeed
		engineSpeed = CarGameplay.GameStart?_trainAcceleration.accelerationInput:0;

		// map the throttle to the pitch
		enginePitch = (engineSpeed / 1.0f) * (enginePitchMax - enginePitchMin) + enginePitchMin;
		// Throttle 0..1 spans enginePitchMin..enginePitchMax. For example, min 0.5, max 1 and
		// throttle 0.5 give 0.75.
		engineSource.pitch = enginePitch;

		// map the speed to the track pitch
		targetPitch = (trackPitchMin) + ( (CurrentTrainSpeed - TrainMinSpeed) * (trackPitchMax - trackPitchMin) / (TrainMaxSpeed - TrainMinSpeed) );
		trackSource.pitch = targetPitch;

	}
	
	public void AudioState(bool soundPlay = false, string targetSourceName = "horn") {
		// Any name other than "horn" selects the brake source.
		if(targetSourceName=="horn"){
			targetAudioSource = hornSource;
		}else{
			targetAudioSource =	brakeSource;
		}

		if(soundPlay){
			targetAudioSource.Play();
		}else{
			targetAudioSource.Stop();
		}			
	}

	public void changeTrainSnapshot(int snapshotNumber = 0, bool pauseState = false)
    {
		// Pausing leaves lastActiveSnapshot untouched, so a later call with a number above 2
		// restores the environment from before the pause.
		if(!pauseState)
		{
			// Numbers above 2 keep the current environment. Negative numbers fall through to the
			// tunnel snapshot.
			if(snapshotNumber > 2)
            {
				snapshotNumber = lastActiveSnapshot;
            }

			if (snapshotNumber == 0)
				trainOnGround.TransitionTo(0.01f);
			else if (snapshotNumber == 1)
				trainOnAir.TransitionTo(0.01f);
			else
				trainInTunnel.TransitionTo(0.01f);

			lastActiveSnapshot = snapshotNumber;
		}
		else
		{
			pauseSnapshot.TransitionTo(0.01f);
		}
    }

	public void changeTrainCameraSnapshot(int snapshotNumber = 0) {

		// Negative numbers only log and keep the current snapshot.
		if (snapshotNumber == 0)
		{
			trainIndoor.TransitionTo(0.01f);
		}
		else if(snapshotNumber>=1)
			trainOutDoor.TransitionTo(0.01f);

		else
			Debug.Log("waiting for new cam angle");
	}

}
