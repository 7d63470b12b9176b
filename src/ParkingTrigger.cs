using UnityEngine;

public class ParkingTrigger : MonoBehaviour {
	// true when the station is on the right side.
	public bool LeftRight;
}
