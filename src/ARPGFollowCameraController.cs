using UnityEngine;

/// <summary>
/// Keeps the camera behind its target, raised by camXAngle + camYOffsetAngel degrees, looking at
/// the target's position plus targetPosition and targetHeight.
/// </summary>
public class ARPGFollowCameraController : MonoBehaviour {
	public Transform target;
	public float minDistance = 7;
	public float maxDistance = 15;
	public float distance = 7;
	public float targetHeight = 1.5f;
	public float camXAngle = 50;
	public float camYOffsetAngel;
	public Vector3 targetPosition;

	void LateUpdate () {
		distance = Mathf.Clamp(distance, minDistance, maxDistance);
		Vector3 lookAt = target.position + targetPosition + Vector3.up * targetHeight;
		Quaternion view = Quaternion.Euler(camXAngle + camYOffsetAngel, target.eulerAngles.y, 0);
		transform.position = lookAt - view * Vector3.forward * distance;
		transform.rotation = view;
	}
}
