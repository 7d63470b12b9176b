/*
 * Blinks two lights in turn and, on request, tilts the object to -80 degrees on its local Z axis
 * after a random delay. Update eases toward the rotation field on every frame, so _startRotation
 * only changes that target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingStoper : MonoBehaviour {

	public GameObject[] lights;
	public Material[] materialsOn;
	public Material[] materialsOff;
	Quaternion rotation = Quaternion.Euler(0, 0, 0);
	// Use this for initialization
	void Start() {
		StartCoroutine(light());
	}

	IEnumerator targetRotation() {
		// With int arguments the upper bound is excluded, so the wait is 4 or 5 seconds.
		yield return new WaitForSeconds(Random.Range(4, 6));
		rotation = Quaternion.Euler(0, 0, -80);
	}

	public void _startRotation() {
		StartCoroutine(targetRotation());
	}

	void Update() {
		transform.localRotation = Quaternion.Lerp(transform.localRotation, rotation, Time.deltaTime * 0.5f);
	}
	public IEnumerator light() {

		lights[0].GetComponent<Renderer>().material = materialsOn[0];
		lights[1].GetComponent<Renderer>().material = materialsOff[0];
		yield return new WaitForSeconds(0.2f);
		lights[1].GetComponent<Renderer>().material = materialsOn[0];
		lights[0].GetComponent<Renderer>().material = materialsOff[0];
		yield return new WaitForSeconds(0.2f);

		// Each pass lasts 0.4 seconds and then starts a fresh coroutine, so the blinking never
		// stops.
		StartCoroutine(light());
	}
}
