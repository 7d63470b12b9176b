/*
 * Shows a speed limit on the poster by swapping its material for the one that matches the given
 * limit text.
 */
using UnityEngine;

public class SpeedTrackChange : MonoBehaviour
{
    [SerializeField] Material[] speedMaterial;
    [SerializeField] GameObject poster;
    public void cgangeMat(int matNumber = 0 , string speedLimit = "10" )
    {
        // The speedLimit text decides matNumber. For example, "50" picks index 3, and any unlisted
        // text such as "70" picks 8, so speedMaterial needs at least nine materials.
        if (speedLimit == "10")
        {
            matNumber = 0;
        }else if (speedLimit == "30"){
            matNumber = 1;
        } else if (speedLimit == "40"){
            matNumber = 2;
        }else if (speedLimit == "50")
        {
            matNumber = 3;
        }else if (speedLimit == "60")
        {
            matNumber = 4;
        } else if (speedLimit == "80")
        {
            matNumber = 5;
        } else if (speedLimit == "100")
        {
            matNumber = 6;
        } else if (speedLimit == "120")
        {
            matNumber = 7;
        } else {
            matNumber = 8;
        }
        poster.GetComponent<Renderer>().material = speedMaterial[matNumber];
    }
    
}
