using UnityEngine;

/// <summary>
/// Points the follow camera at the player's train and steps through the camera presets; preset 0
/// is the indoor view.
/// </summary>
public class CamHandler : MonoBehaviour {
	public currentCameraMode[] cameraModes;
	public ARPGFollowCameraController cameraController;
	int currentMode;

	public void AssignCamTarget (Transform target) {
		cameraController.target = target;
		cameraModes[currentMode].SetValue(cameraController);
	}

	public void changeCamera () {
		currentMode = (currentMode + 1) % cameraModes.Length;
		cameraModes[currentMode].SetValue(cameraController);
		GetComponent<CarGameplay>().MainPlayer.transform.GetChild(0).GetComponent<TrainSound>().changeTrainCameraSnapshot(currentMode);
	}
}
