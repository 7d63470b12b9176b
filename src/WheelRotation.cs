using UnityEngine;

public class WheelRotation : MonoBehaviour {
	float speed;
	float RPM = 20f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		speed = removeTag.engineSpeed * RPM; 
		// Six times the revolutions per minute gives degrees per second. An engineSpeed of 1 gives
		// 20 rpm, which turns the wheel 120 degrees per second.
		transform.Rotate(6 * speed * Time.deltaTime, 0f, 0f);
	}
}
