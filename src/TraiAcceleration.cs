using UnityEngine;

/// <summary>
/// The train's throttle, 0 to 1, as TrainSpeedControl hands it on.
/// </summary>
public class TraiAcceleration : MonoBehaviour {
	public float accelerationInput;
}
