/*
 * Shows one lamp of a crossing signal at a time, starting with index 2 in Start.
 */
using UnityEngine;

public class CrossingLight : MonoBehaviour
{
    [SerializeField] GameObject[] lights;
    public bool TrainInLightZone;
    // Use this for initialization
    void Start()
    {
        activeLight(2);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Enables lights[i] and disables all others, so an index outside the array turns every lamp
    /// off. With TrainInLightZone set, it also enables the selected lamp's third child if there is
    /// one.
    /// </summary>
    public void activeLight(int i=0)
    {
        for (int j = 0; j < lights.Length; j++)
        {
            if (i == j)
            {
                lights[j].gameObject.SetActive(true);
                if (TrainInLightZone)
                {
                    if (lights[j].transform.childCount > 2)
                        lights[j].transform.GetChild(2).gameObject.SetActive(TrainInLightZone);
                }
            }
            else
            {
                lights[j].gameObject.SetActive(false);
            }
        }
    }

   
}
