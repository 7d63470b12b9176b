/*
 * Moves the train forward by a fixed speed each physics step while move is set, and has the
 * crossing controller advance phases when its trigger reaches marker objects.
 */
using UnityEngine;

public class MoveTrainAI : MonoBehaviour
{
    public Rigidbody rb;
    public float speed=3f;
    public bool move;
    public CrossingController _crossingController;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (move)
        {
            
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so speed 3 at a 0.02 step
            // moves 0.06 units.
            rb.MovePosition(this.transform.position + this.transform.forward * Time.deltaTime * speed);
        }
       
    }

    private void OnTriggerEnter(Collider collider)
    {
        // Markers are matched only by exact GameObject name.
        if(collider.gameObject.name =="trainCrossComplete")
        {
          _crossingController.Phase2();
        }
         if(collider.gameObject.name =="trainCrossCompleteDestroyTrain")
        {
          _crossingController.Phase3();
        }
    }

}
