/*
 * Switches between two track routes by enabling the MeshCollider on one of the two collider
 * objects and disabling the other. It does this only after readyForTrackChange is true.
 */
using UnityEngine;

public class D : MonoBehaviour
{
   
    public GameObject[] collider;
    public bool readyForTrackChange = false;
    public int defaultDirection = 1;
    public void ChangeTrack (int direction )
    {
        if (readyForTrackChange == false) {
        return;
        }
        Debug.Log("direction : " + direction);

        // Direction 1 enables collider[0] and direction 2 enables collider[1]. Any other value
        // reruns the switch with defaultDirection.
        if (direction == 1) {
            collider[0].GetComponent<MeshCollider>().enabled = true;
            collider[1].GetComponent<MeshCollider>().enabled = false;

        }else if (direction == 2) {
            collider[0].GetComponent<MeshCollider>().enabled = false;
            collider[1].GetComponent<MeshCollider>().enabled = true;
        }
        else
        {
            ChangeTrack(defaultDirection);
        }

    }
}
