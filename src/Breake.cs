/*
 * Drives a brake slider from press and release events. While the brake is held, a target value
 * rises 0.02 per frame until it reaches 1; after release it falls 0.04 per frame until it reaches
 * 0. Each frame the slider eases toward that target and its value is passed to
 * CarGameplay.TrainBrake. Press and release also toggle an indicator object, tell
 * TrainSpeedControl the brake state and switch the brake sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Breake : MonoBehaviour
{
    public bool breakDown;

    [SerializeField]
    private Slider breakLevel;

    float breakValue;

    CarGameplay cargameplay;

    public GameObject brake_down;

    TrainSpeedControl trainSpeedControl;

    // Use this for initialization
    void Start()
    {
        breakDown = false;
        // Both components are looked up once here, and Update calls cargameplay every frame.
        trainSpeedControl = FindObjectOfType(typeof(TrainSpeedControl)) as TrainSpeedControl;
        cargameplay = FindObjectOfType(typeof(CarGameplay)) as CarGameplay;
    }

    // Update is called once per frame
    void Update()
    {
        if (breakDown && breakValue < 1)
        {
            breakValue += 0.02f;
        }
        else if (!breakDown && breakValue > 0)
        {
            breakValue -= 0.04f;
        }
        // A factor of 0.5 closes half the gap each frame, e.g. slider 0 and target 0.02 gives
        // 0.01.
        breakLevel.value = Mathf.Lerp(breakLevel.value, breakValue, 0.5f);
        cargameplay.TrainBrake(breakLevel.value);


    }

    public void BreakDown(BaseEventData bed)
    {
        breakDown = true;
        brake_down.SetActive(true);
        trainSpeedControl.brakeDown(breakDown);

        // The brake sound starts only above speed 1 once the game has started, while release stops
        // it in every case.
        if (cargameplay.speed > 1 && CarGameplay.GameStart == true)
        {
            cargameplay.MainPlayer.transform.GetChild(0).GetComponent<TrainSound>().AudioState(true, "brake");
        }

    }

    public void BreakUp(BaseEventData bed)
    {
        breakDown = false;
        brake_down.SetActive(false);
        
        trainSpeedControl.brakeDown(breakDown);

        cargameplay.MainPlayer.transform.GetChild(0).GetComponent<TrainSound>().AudioState(false, "brake");

    }
}
