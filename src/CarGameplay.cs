using UnityEngine;

/// <summary>
/// Runs a level: loads the chosen train, its parking areas and the enemy trains, then turns the
/// throttle and the brake into the train's speed.
/// </summary>
public class CarGameplay : MonoBehaviour {
	public static bool GameStart;
	public float speed;
	public GameObject MainPlayer;
	public GameObject[] parkingArea;
	public GameObject EnemyTrain;
	public int currentlevel;
	public bool _tutactive = true;
	public float topSpeed = 200f;
	public float acceleration = 10f;
	public float brakePower = 20f;
	float brakeLevel;

	void Start () {
		LoadTrain loadTrain = GetComponent<LoadTrain>();
		loadTrain.loadVehicle(CarSelection.carNumber - 1, currentlevel);
		loadTrain.LoadEnemyTrain();
		GameStart = true;
	}

	void Update () {
		// Throttle 1 adds acceleration per second and brake 1 takes brakePower per second.
		float throttle = MainPlayer.transform.GetChild(0).GetComponent<TraiAcceleration>().accelerationInput;
		speed = Mathf.Clamp(speed + (throttle * acceleration - brakeLevel * brakePower) * Time.deltaTime, 0, topSpeed);
	}

	public void TrainBrake (float brake) {
		brakeLevel = brake;
	}
}
