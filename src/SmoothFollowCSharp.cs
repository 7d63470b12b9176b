using UnityEngine;

// Place the script in the Camera-Control group in the component menu
[AddComponentMenu ("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCSharp : MonoBehaviour {

	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	// How much we damp the height and the rotation
	public float heightDamping = 2.0f;
	/// <summary>
	/// Damping times Time.deltaTime is the lerp factor. At 60 fps, a value of 3 closes 5% of the
	/// remaining gap per frame.
	/// </summary>
	public float rotationDamping = 3.0f;

	// Update is called once per frame
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;
		// Calculate the wanted rotation angle and height
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		// Only yaw and height are damped. The x-z position is rebuilt from the target every frame,
		// so it never lags.
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// The damped yaw rotates Vector3.forward to the target's heading, so subtracting it places
		// the camera distance units behind the target.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

		// Always look at the target
		transform.LookAt (target);
	}
}
