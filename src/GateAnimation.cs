/*
 * Drives every gate Animator in the left and right gate arrays through the shared integer
 * parameter gateOpen. The value comes from the A, B and C keys each frame, or from gateState.
 */
using UnityEngine;

public class GateAnimation : MonoBehaviour
{
    public GameObject[] lGate, rGate;
    Animator anim;

    /// <summary>
    /// Groups lGate and rGate so animateGate can walk both sides in one nested loop. It is filled
    /// in Start, so animateGate should not run before Start.
    /// </summary>
    GameObject[][] gateContainer = new GameObject[2][];



    private void Start()
    {
          transform.InverseTransformDirection(Vector3.forward);
        gateContainer[0] = lGate;
        gateContainer[1] = rGate;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.A))
        {
            animateGate("gateOpen", 1);
        }
        if (Input.GetKey(KeyCode.B))
        {
            animateGate("gateOpen", 2);
        }

        // The keys are checked in order, so holding A and C together leaves gateOpen at 0 for that
        // frame.
        if (Input.GetKey(KeyCode.C))
        {
            animateGate("gateOpen", 0);
        }
    }

    void animateGate(string intName, int value)
    {
        for (int i = 0; i < gateContainer.Length; i++)
        {
            for (int j = 0; j < gateContainer[i].Length; j++)
            {
                anim = gateContainer[i][j].GetComponent<Animator>();
                anim.SetInteger(intName, value);
            }
        }
    }

    public void gateState(int state)
    {
        animateGate("gateOpen", state);
    }

}
