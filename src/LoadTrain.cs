/*
 * Spawns a level's player train, its parking areas and any enemy trains at marker objects in the
 * scene. Both loaders map a level number through levelSuffle to a row index and then read that row
 * from the jagged tables below; each row entry is a child index under vehiclePostion or enemyPath.
 * The spawned objects are written into the CarGameplay component on the same object, and
 * loadVehicle also points the CamHandler camera at the new train. Start hides the markers so they
 * act only as spawn transforms.
 */
using UnityEngine;

public class LoadTrain : MonoBehaviour {
	public GameObject Parking_Area_Parent;
	public GameObject vehiclePostion;
	CarGameplay gameplay;
	public GameObject[] Train;
	public GameObject[] ParkingArea;
	public GameObject[] enemy;
	public GameObject enemyPath;
	public int[] levelSuffle;
	public GameObject plateform;
	/// <summary>
	/// Each row lists child indices of vehiclePostion: entry 0 is where the train spawns and every
	/// later entry gets one parking area. For example, if levelSuffle[vehiclePos] is 5, the row is
	/// { 8, 7 }, so the train goes to child 8 and one parking area goes to child 7.
	/// </summary>
	public int[][] playerPostion = new int[][] {
		new int[] { 0, 1 },// battery train
		new int[] { 1, 2 },// 2
		new int[] { 2, 3 },// 3
		new int[] { 3, 4 },// 4
		new int[] { 4, 5 },// 5
		new int[] { 8, 7 },// 6
		new int[] { 6, 9 },// 7
		new int[] { 9, 10 }, // 8
		new int[] { 10, 11 }, // 9
		new int[] { 9, 11 }, // 10
		new int[] { 12, 13 }, // 11
		new int[] { 14, 12 }, // 12
		new int[] { 1, 3 }, // 13
		new int[] { 5, 4 }, // 14
		new int[] { 15, 8 }, // 15
		new int[] { 16, 17 }, // 16
		new int[] { 17, 18 }, // 17
		new int[] { 18, 19 }, // 18
		new int[] { 20, 1 }, // 19
		new int[] { 14, 13 } // 20
	};
	/// <summary>
	/// Any entry other than 1 flips the matching marker 180 degrees around Y before spawning. Only
	/// as many entries are read as the playerPostion row holds, so the third entry in the longer
	/// rows is not read.
	/// </summary>
	public int[][] playerRotation = new int[][] {
		new int[] { 1, 1 }, // battery train
		new int[] { 1, 1 }, // 2
		new int[] { 1, 1 }, // 3
		new int[] { 1, 1 }, // 4
		new int[] { 1, 1 }, // 5
		new int[] { 1, 1 }, // 6
		new int[] { 1, 1 }, // 7
		new int[] { 1, 1 }, // 8
		new int[] { 1, 1 }, // 9
		new int[] { 1, 1 }, // 10
		new int[] { 1, 1, 1 }, // 11
		new int[] { 1, 1, 1 }, // 12
		new int[] { 1, 1, 1 }, // 13
		new int[] { 1, 1 }, // 14
		new int[] { 1, 1 }, // 15
		new int[] { 1, 1 }, // 16
		new int[] { 1, 1, 1 }, // 17
		new int[] { 1, 1, 1 }, // 18
		new int[] { 1, 1 }, // 19
		new int[] { 1, 1, 1 } // 20
	};
	/// <summary>
	/// Each entry is an enemyPath child index, and one enemy train spawns per entry.
	/// </summary>
	public int[][] enemyposition = new int[][] {
		new int[] { 2 }, //56
		new int[] { 1 }, //60
		new int[] { 0 },//49 full
		new int[] { 1, 2 }, //61
		new int[] { 3, 4 }, //50
		new int[] { 7 }, // 62
		new int[] { 8 }, // 58
		new int[] { 9 }, // 63
		new int[] { 10 }, // 51
		new int[] { 11, 12 }, // 64
		new int[] { 13 }, // 66
		new int[] { 14 }, // 59
		new int[] { 15 }, // 52
		new int[] { 16, 17 }, // 67
		new int[] { 18 }, // 68
		new int[] { 19, 20 }, // 53
		new int[] { 21 }, // 69
		new int[] { 22, 23 }, // 70
		new int[] { 29 }, // 72
		new int[] { 30, 31 }//54,64,71
	};
	/// <summary>
	/// A first entry above 0 turns on enemy spawning for that row. With every row at 0,
	/// LoadEnemyTrain spawns nothing.
	/// </summary>
	public int[][] enemyPresent = new int[][] {
		new int[] { 0 },// 1huge battary
		new int[] { 0 },// 2
		new int[] { 0 },// 3
		new int[] { 0 },// 4
		new int[] { 0 },// 5
		new int[] { 0 },// 6
		new int[] { 0 },// 7
		new int[] { 0 },// 8
		new int[] { 0 },// 9
		new int[] { 0 },// 10
		new int[] { 0 },// 11
		new int[] { 0 },// 12
		new int[] { 0 },// 13
		new int[] { 0 },// 14 
		new int[] { 0 },// 15
		new int[] { 0 },// 16
		new int[] { 0 },// 17
		new int[] { 0 },// 18
		new int[] { 0 },// 19
		new int[] { 0 }// 20 
	};

	/// <summary>
	/// Indexed like playerPostion, so entry 0 lines up with the train slot and is never read. For
	/// example, row 3 is { 1, 0 }: its 1 sits in the train slot, and the single parking area gets
	/// LeftRight false.
	/// </summary>
	public int[][] ParkingCamreaSide = new int[][]{

		new int[]{0, 0 },// 1 // 0 representing left ,  1 representing right side 
		new int[]{0, 0 },// 2
		new int[]{0, 0 },// 3
		new int[]{1, 0 },// 4
		new int[]{0, 0 },// 5
		new int[]{0, 1 },// 6
		new int[]{0, 1 },// 7
		new int[]{0, 1 },// 8
		new int[]{0, 0 },// 9
		new int[]{0, 0 },// 10
		new int[]{0, 1 },// 11
		new int[]{0, 1 },// 12
		new int[]{0, 0 },// 13
		new int[]{0, 0 },// 14
		new int[]{0, 1 },// 15
		new int[]{0, 1 },// 16
		new int[]{0, 0 },// 17
		new int[]{0, 0 },// 18
		new int[]{0, 0 },// 19
		new int[]{0, 0 },// 20
	};

	private void Start(){
		for (int i = 0; i < vehiclePostion.transform.childCount; i++) {
			vehiclePostion.transform.GetChild(i).GetComponent<Renderer>().enabled = false;
		}
	}
	/// <summary>
	/// vehicleNum picks the Train prefab, and vehiclePos is a level index that is mapped through
	/// levelSuffle. The parkingArea array is sized to the whole row, but only entries after the
	/// first fill it, each at index i - 1.
	/// </summary>
	public void loadVehicle(int vehicleNum, int vehiclePos) {
		gameplay = GetComponent<CarGameplay>();
		gameplay.parkingArea = new GameObject[playerPostion[levelSuffle[vehiclePos]].Length];
		for (int i = 0; i < playerPostion[levelSuffle[vehiclePos]].Length; i++) {
			// The flip changes the marker's own rotation and resets its X and Z angles to 0. A
			// later load of the same row flips it again, by another 180.
			if (playerRotation[levelSuffle[vehiclePos]][i] != 1) {
				Debug.Log(playerPostion[levelSuffle[vehiclePos]][i]);
				vehiclePostion.transform.GetChild(playerPostion[levelSuffle[vehiclePos]][i]).transform.eulerAngles = new Vector3(0,
				vehiclePostion.transform.GetChild(playerPostion[levelSuffle[vehiclePos]][i]).transform.eulerAngles.y + 180, 0);
			}
			if (i == 0) {
				gameplay.MainPlayer = Instantiate(Train[vehicleNum], vehiclePostion.transform.GetChild(playerPostion[levelSuffle[vehiclePos]][i]).transform.position, vehiclePostion.transform.GetChild(playerPostion[levelSuffle[vehiclePos]][i]).transform.rotation);
			} else {
				gameplay.parkingArea[i - 1] = Instantiate(ParkingArea[0],  vehiclePostion.transform.GetChild(playerPostion[levelSuffle[vehiclePos]][i]).transform.position,  vehiclePostion.transform.GetChild(playerPostion[levelSuffle[vehiclePos]][i]).transform.rotation);
				// The ParkingTrigger is expected on the child at index 5 of the parking area
				// prefab.
				gameplay.parkingArea[i - 1].transform.GetChild(5).GetComponent<ParkingTrigger>().LeftRight = ParkingCamreaSide[levelSuffle[vehiclePos]][i] == 1 ? true : false;
			}
		}
		// The camera target is a fixed grandchild of the spawned train, so the Train prefabs must
		// share that hierarchy.
		GetComponent<CamHandler>().AssignCamTarget(gameplay.MainPlayer.transform.GetChild(0).transform.GetChild(2).transform);
	}
	/// <summary>
	/// The level comes from gameplay.currentlevel instead of a parameter, so it must be set before
	/// this call.
	/// </summary>
	public void LoadEnemyTrain() {
		gameplay = GetComponent<CarGameplay>();
		if (enemyPresent[levelSuffle[gameplay.currentlevel]][0] > 0) {
			for (int i = 0; i < enemyposition[levelSuffle[gameplay.currentlevel]].Length; i++) {
				// Each iteration overwrites gameplay.EnemyTrain, so after the loop it refers only
				// to the last enemy spawned.
				gameplay.EnemyTrain = Instantiate(enemy[0], enemyPath.transform.GetChild(enemyposition[levelSuffle[gameplay.currentlevel]][i]).transform.position, enemyPath.transform.GetChild(enemyposition[levelSuffle[gameplay.currentlevel]][i]).transform.rotation);
				gameplay.EnemyTrain.transform.GetChild(0).GetComponent<PathFollow>().path = enemyPath.transform.GetChild(enemyposition[levelSuffle[gameplay.currentlevel]][i]).transform.GetChild(0).transform;
				enemyPath.transform.GetChild(enemyposition[levelSuffle[gameplay.currentlevel]][i]).gameObject.SetActive(true);
				// Parenting the enemy under its path object makes the enemy move with that path.
				gameplay.EnemyTrain.transform.parent = enemyPath.transform.GetChild(enemyposition[levelSuffle[gameplay.currentlevel]][i]).transform;
			}
		}
	}
}
