/*
 * Moves this object through the children of path at speed units per second, optionally turning
 * toward the current waypoint. Once it is within reachDist, the waypoint index advances and wraps
 * around in either direction.
 */
using UnityEngine;

public class PathFollow : MonoBehaviour
{
    public Transform path;
    public int currentPoint;
    public float speed = 1.0f;
    public float rspeed = 1.0f;
    public float reachDist = 1.0f;
    public enum rotateTOObject { yes, no };
    public rotateTOObject rotateOrNot;
    public enum direction {Forward, Backward };
    public direction PlayerDirection;

    // Start is called before the first frame update
    void Start()
    {
        // Hides each waypoint's Renderer so the markers are not drawn, which means every child
        // needs a Renderer.
        for (int i=0; i<path.childCount; i++)
        {
            path.GetChild(i).GetComponent<Renderer>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()

    {   
        
        // Distance is measured before this frame's move, so coming within reachDist is only acted
        // on in the next frame.
        float dist = Vector3.Distance(path.GetChild(currentPoint).transform.position, transform.position);
        transform.position = Vector3.MoveTowards(transform.position, path.GetChild(currentPoint).transform.position, Time.deltaTime * speed);
        //rotate Obj
        Vector3 targetDirection = path.GetChild(currentPoint).transform.position - transform.position;
        Quaternion targetRotation = Quaternion.LookRotation(targetDirection);
        Quaternion oRotation = transform.rotation;

        if (rotateOrNot == rotateTOObject.yes)
        {
        // Slerping by deltaTime times rspeed eases the rotation toward the target rather than
        // snapping to it.
        transform.rotation = Quaternion.Slerp(oRotation, targetRotation, Time.deltaTime * rspeed);
        }



        if (dist <= reachDist)
        {
            if (PlayerDirection == direction.Forward)
            {
                // Forward wraps from the last child to the first; with 5 children, index 4 becomes
                // 0.
                currentPoint = (currentPoint + 1) % path.childCount;
            }else if (PlayerDirection == direction.Backward) {
                // Backward wraps from the first child to the last; with 5 children, index 0
                // becomes 4.
                currentPoint = currentPoint > 0 ? currentPoint - 1 : path.childCount - 1;
            }
          

               

            }

        }


 
}
