using UnityEngine;

public class removeTag : MonoBehaviour {
	// The player's throttle, which the wheels turn with.
	public static float engineSpeed;
}
