/*
 * Manages passenger figures under the passengerIn and passengerOut groups. It saves and restores
 * their local positions, turns them toward trigger objects, toggles their visibility and switches
 * them between idle and walking. Start joins both arrays into passengerContainer and runs
 * getPostion, which counts and saves positions, faces the passengers at the triggers and toggles
 * them hidden. activeAnimation and deactiveAnimation each toggle visibility and the animate flag,
 * so alternating them keeps both in step. While animate is true, Update moves forward every
 * passenger whose walkCycle is playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrainCharactorAnimation : MonoBehaviour {

	public GameObject[] passengerIn;
	public GameObject[] passengerOut;
	/// <summary>
	/// Index 0 holds the in groups and index 1 the out groups. Both are filled in Start.
	/// </summary>
	public GameObject[][] passengerContainer = new GameObject[2][];
	public GameObject[] triggerObj;
	bool animate;
	/// <summary>
	/// Holds one slot per passenger across all groups, in the same loop order used to save and
	/// restore.
	/// </summary>
	Vector3[] passengerPostion;
	int totalPassenger;

	// Use this for initialization
	void Start () {
		totalPassenger = 0;
		passengerContainer[0] = passengerIn;
		passengerContainer[1] = passengerOut;
		StartCoroutine(getPostion());
	}
	
	// Update is called once per frame
	void Update () {
		if (animate)
		{
			for(int i = 0; i < passengerContainer.Length; i ++)
			{
				for(int j = 0; j < passengerContainer[i].Length;j ++)
				{
					for(int k = 0; k < passengerContainer[i][j].transform.childCount; k ++)
					{
						if (passengerContainer[i][j].transform.GetChild(k).GetComponent<Animation>().IsPlaying("walkCycle"))
						{
							// A new random speed between 0.2 and 1 is drawn for each passenger on
							// every frame, so the walking pace varies.
							passengerContainer[i][j].transform.GetChild(k).transform.Translate(Vector3.forward * Time.deltaTime * Random.Range(0.2f,1f), Space.Self);
						}
					}
				}
			}
		}
	}
	public void passengerAnimationState()
	{
		animate = !animate;
	}	
	public void swapPassengerAnimation(string anim_Name)
	{
	}
	public void passengerVisibleState()
	{
		resetPassengerPosition(5);
	}
	public void passengerDirection()
	{
		resetPassengerPosition(4);
	}
	public void activeAnimation()
	{
		passengerVisibleState();
		resetPassengerPosition(6);
		passengerAnimationState();
	}
	public void deactiveAnimation()
	{
		resetPassengerPosition(1);
		passengerVisibleState();
		resetPassengerPosition(7);
		passengerAnimationState();
	}
	/// <summary>
	/// mode picks the action: 1 restores saved positions, 2 counts, 3 saves, 4 faces triggers, 5
	/// toggles visibility, 6 starts walking, 7 idles. Modes 1 and 3 rely on the count from mode 2
	/// being unchanged.
	/// </summary>
	public void resetPassengerPosition(int mode)
	{
		// Resetting the counter here makes modes 1 and 3 index passengerPostion from 0 on every
		// call.
		totalPassenger = 0;
		for(int i = 0; i < passengerContainer.Length; i ++)
		{
			for(int j = 0; j < passengerContainer[i].Length;j ++)
			{
				for(int k = 0; k < passengerContainer[i][j].transform.childCount; k ++)
				{
					if (mode == 1)
					{
						passengerContainer[i][j].transform.GetChild(k).transform.localPosition =  passengerPostion[totalPassenger];
						totalPassenger ++; 
					}
					else if (mode == 2)
					{
						totalPassenger ++;
					}
					else if (mode == 3)
					{
						passengerPostion[totalPassenger] = passengerContainer[i][j].transform.GetChild(k).transform.localPosition;
						totalPassenger ++; 
					}
					else if (mode == 4)
					{
						// The trigger is picked by the group index j, so the in group and out
						// group at the same index face the same trigger. triggerObj needs at least
						// as many entries as the longer group.
						passengerContainer[i][j].transform.GetChild(k).transform.LookAt(triggerObj[j].transform);
						triggerObj[j].GetComponent<Renderer>().enabled = false;
					}
					else if (mode == 5)
					{
						if (passengerContainer[i][j].transform.GetChild(k).gameObject.activeSelf){
							passengerContainer[i][j].transform.GetChild(k).gameObject.SetActive(false);
						}
						else
						{
							passengerContainer[i][j].transform.GetChild(k).gameObject.SetActive(true);
						}
					}
					else if (mode == 6)
					{
						StartCoroutine(delayStartAnimation(passengerContainer[i][j].transform.GetChild(k).GetComponent<Animation>()));
					}
					else if (mode == 7)
					{
						passengerContainer[i][j].transform.GetChild(k).GetComponent<Animation>().CrossFade("Ideal");
					}
				}
			}
		}		
		if (mode == 2)
		{
			// The array is allocated only after the loop has the full count, and modes 1 and 3
			// depend on it.
			passengerPostion = new Vector3[totalPassenger];
		}

	}
	IEnumerator getPostion()
	{
		resetPassengerPosition(2);
		totalPassenger = 0;
		resetPassengerPosition(3);
		animate = false;
		swapPassengerAnimation("Ideal");
		passengerDirection();
		passengerVisibleState();
		yield return new WaitForSeconds(1);
	}
	private IEnumerator delayStartAnimation(Animation anim)
	{
		// A random 1 to 3 second delay staggers when each passenger starts walking.
		yield return new WaitForSeconds(Random.Range(1f,3f));
		anim.CrossFade("walkCycle");
	}
}
