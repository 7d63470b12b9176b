/*
 * Runs a level crossing as three phases. Phase1 spawns a train under AiPostion if none is set and
 * collects its direct children as cars. It points each car's MoveTrainAI back at this controller,
 * sets every stopper light to state 0 with the train-zone flag on, and starts the cars. Phase2
 * switches the lights to state 2, and Phase3 destroys the collected cars.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrossingController : MonoBehaviour
{

    [SerializeField] CrossingLight[] stopperLight;
    [SerializeField] GameObject[] crossingTrain;
    [SerializeField] Transform AiPostion;
    [SerializeField] GameObject trainPrefab;
    [SerializeField] private GameObject train;
    private int currentLightState;
    private bool trainInLightZone;
    private bool crossingCompleted;
    public bool lightMode = true;


    // Use this for initialization
    void Start()
    {
      

    }

    // Update is called once per frame
    void Update()
    {

       

    }

   public void changeLightMode(int currentLightMode, bool TrainInLightZone=false)
    {
        // While lightMode is false, calls are only logged: currentLightState and the lights keep
        // their previous values.
        if (lightMode)
        {
            currentLightState = currentLightMode;
            for (int i = 0; i < stopperLight.Length; i++)
            {
                // Set before activeLight, which reads this flag to decide whether to show the
                // selected lamp's third child.
                stopperLight[i].TrainInLightZone = TrainInLightZone;
                stopperLight[i].activeLight(currentLightMode);
            }
        }
         else
        {
            Debug.Log("lightMode " +lightMode);
        }
           
    }

    public void _lightActiveZone()
    {

    }

    public void trainMovingState(bool move)
    {
        for (int i = 0; i < crossingTrain.Length; i++)
        {
            crossingTrain[i].GetComponent<MoveTrainAI>().move = move;
            crossingTrain[i].GetComponent<WheelRot>().enabled = move;
        }
    }
    public  void Phase1()
    { 
        // Nothing here resets crossingCompleted, so Phase1 does its work at most once per
        // controller.
        if (crossingCompleted)
            return;
        if (train == null)
        {
           train= Instantiate(trainPrefab, AiPostion.position, AiPostion.rotation,AiPostion);
        }
        // Replaces any inspector-assigned array, so trainMovingState and Phase3 then act only on
        // this train's direct children.
        crossingTrain = new GameObject[train.transform.childCount];
        for (int i = 0; i < train.transform.childCount; i++)
        {
            crossingTrain[i] = train.transform.GetChild(i).gameObject;
            train.transform.GetChild(i).GetComponent<MoveTrainAI>()._crossingController = GetComponent<CrossingController>();
        }
            changeLightMode(0, true);
            trainMovingState(true);
            crossingCompleted = true;
    }

    public void Phase2()
    {
        changeLightMode(2, true);
    }

    public void Phase3()
    {
        for (int i = 0; i < crossingTrain.Length; i++)
        {
            Destroy(crossingTrain[i]);
        }
    }

    /// <summary>
    /// Before any light change the state is 0, so this returns false; after Phase2 (state 2) it
    /// returns true.
    /// </summary>
    public bool checkCrossingState()
    {
        if (currentLightState == 0)
            return false;
        else
            return true;
    }

}
