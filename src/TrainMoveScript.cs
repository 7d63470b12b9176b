/*
 * Sets up this Rigidbody's spin cap and drag, sets layer collision rules and caches the
 * TrainSpeedControl component found by object name.
 */
using UnityEngine;

public class TrainMoveScript : MonoBehaviour {
	GameObject TrainSpeedControl;
	float forceValue;
	float maxForceValue;
	TrainSpeedControl trainSpeedControl;
	bool Flag=true;
	// Use this for initialization
	void Start () {
		this.GetComponent<Rigidbody>().maxAngularVelocity = 300;
		// These collision rules are global and apply to every object.
		Physics.IgnoreLayerCollision(0, 8, true);
		Physics.IgnoreLayerCollision(8, 8, false);
		this.TrainSpeedControl = GameObject.Find("TrainSpeedControl");
		// Throws if no object named TrainSpeedControl exists.
		trainSpeedControl = TrainSpeedControl.GetComponent<TrainSpeedControl>();
		this.GetComponent<Rigidbody>().drag = 1f;
		this.GetComponent<Rigidbody>().angularDrag = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		if(Flag)
		{
		}
	}
}
