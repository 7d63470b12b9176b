using UnityEngine;

public class enemyTrainWheelRotation : MonoBehaviour
{
   
    float RPM = 100f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
   
        // 100 * 10 = 1000 degrees per second around local X.
        transform.Rotate(RPM * 10f * Time.deltaTime,0f,0f);
    }

    
}
