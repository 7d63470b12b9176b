/*
 * Runs two tutorial flows. tute steps through hint panels, showing the child of hands whose index
 * is currentTut and the matching tutText, and closes once past maxTutNumber. next moves through
 * pointer objects in three steps and then calls deactivate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
	int level;
	public GameObject[] pointer;
	public GameObject msg_bar;
	public Text msg;
	public GameObject bttn;
	int step;
	public Button[] buttns;

	public Slider slider;
	CarGameplay _cargameplay;

	[SerializeField]
	private Text _msgField;

	private int currentTut;

	[SerializeField]
	private GameObject hands;

	/// <summary>
	/// Holds nine entries, indices 0 to 8, which matches maxTutNumber.
	/// </summary>
	private string[] tutText = {
		"COUTDOWN TIMER FOR REACHING STATION",
		"TOTAL STATIONS IN ROUTE",
		"FOLLOW ALL RULES TO GET MORE XP LIKE SPEED, HORN ON THE ROAD CROSSING, FOLOWING SIGNALS, SMOOTH BRAKING FOR AVOID PASSANGER INCONVENIENCE OR ANY TYPE OF INJURY",
		"SPEEP LIMIT SHOW YOU THE MAXIMUM LIMIT YOU CAN GO WITH YOUR TRAIN IF YOU GO OVER SPEED LIMIT YOUR XP POINT SHOULD START DECREASE",
		"YOU HAVE MANY INTRUSTING CAMERA ANGLES. YOU CAN TRY DIFFRENTS DIFFRENTS CAMERA ANGLE TO MAKE YOUR DRIVING EXPERIENCE MORE EXCITING",
		"HORN BUTTON IS VERY IMPORTENT TOOL FOR YOUR DRIVING. THIS WILL HELP YOU SO MUCH IN YOUR JURNEY",
		"ALWAYS TRY FOR SMOOTH BRAKING SO THAT PASSANGER COMFORT NOT EFFECT IN ANYMANNER",
		"USE THIS SLIDDER FOR CHANGE TRAIN TRACK.",
		"THIS IS ACCELERATOR OF YOUR TRAIN USE THIS FOR MOVING YOUR TRAIN AND CONTROL SPEED"
	};
	private int maxTutNumber = 8;
	void Start() {
		_cargameplay = FindObjectOfType(typeof(CarGameplay)) as CarGameplay;
		tute(0);
	}

	void Update() {

	}

	IEnumerator StartTutorial() {
		yield return new WaitForSeconds(3.8f);
		msg.text = "Touch camera icon to change camera view ";

		msg_bar.SetActive(true);
		pointer[0].SetActive(true);
		buttns[0].interactable = true;
	}
	public void next() {
		step++;
		// step starts at 0, so the first call lands on step 1.
		if (step == 1) {
			pointer[1].SetActive(false);
			pointer[2].SetActive(true);
			msg.text = "Total number of Station Parkings left to reached";
		} else if (step == 2) {
			pointer[2].SetActive(false);
			pointer[3].SetActive(true);
			msg.text = "Keep an eye on speed to avoid collisions";
		} else if (step == 3) {
			deactivate();
		}
	}
	/// <summary>
	/// tutNumber is a relative move: 1 goes forward, -1 goes back and 0 redraws the current panel.
	/// For example, at currentTut 8, tute(1) gives 9, which is above 8, so the object closes.
	/// Closing this way does not call deactivate, so _tutactive and the buttons are left as they
	/// are.
	/// </summary>
	public void tute(int tutNumber = 0) {
		currentTut += tutNumber;
		// Clamping here keeps a back step from the first panel at panel 0.
		if (currentTut < 0) {
			currentTut = 0;
		}
		if (currentTut > maxTutNumber) {
			this.gameObject.SetActive(false);
			Debug.Log("CLOSE TUT");
			return;
		}
		for (int i = 0; i < hands.transform.childCount; i++) {
			if (i == currentTut) {
				_msgField.text = tutText[i];
				hands.transform.GetChild(i).gameObject.SetActive(true);
			} else {
				hands.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Clears the gameplay flag and restores the slider and every button that the tutorial had
	/// locked.
	/// </summary>
	public void deactivate() {
		this.transform.gameObject.SetActive(false);
		_cargameplay._tutactive = false;
		slider.interactable = true;
		for (int i = 0; i < buttns.Length; i++) {
			buttns[i].interactable = true;
		}
	}
}
