using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hands the accelerator slider's value to the train every frame; while the brake is down the
/// throttle handed on is 0.
/// </summary>
public class TrainSpeedControl : MonoBehaviour {
	public Slider accelerator;
	bool brake;
	CarGameplay cargameplay;

	void Start () {
		cargameplay = FindObjectOfType(typeof(CarGameplay)) as CarGameplay;
	}

	void Update () {
		float throttle = brake ? 0 : accelerator.value;
		cargameplay.MainPlayer.transform.GetChild(0).GetComponent<TraiAcceleration>().accelerationInput = throttle;
		removeTag.engineSpeed = throttle;
	}

	public void brakeDown (bool down) {
		brake = down;
	}
}
