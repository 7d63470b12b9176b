using UnityEngine;

/// <summary>
/// Turns the wheels of one car of the crossing's AI train while enabled; MoveTrainAI moves the car.
/// </summary>
public class WheelRot : MonoBehaviour {
	public GameObject[] wheels;
	float RPM = 100f;

	void Update () {
		for (int i = 0; i < wheels.Length; i++) {
			wheels[i].transform.Rotate(RPM * 10f * Time.deltaTime, 0f, 0f);
		}
	}
}
