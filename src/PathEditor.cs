/*
 * Copies this editor's track settings onto a chosen Stoper and finds this object's index among its
 * parent's children.
 */
using UnityEngine;


public class PathEditor : MonoBehaviour
{
    public currentPath currentTrack = new currentPath();


    private void Start()
    {
       
    }
    public void SetTrackValue (Stoper slectedTrack)
    {    
        currentTrack.SetValue(slectedTrack);
        Debug.Log("Ready To Build Track");
    }

   
    public int GetTargetChildIndex()
    {    
        int TargetIndex = 0;
        // Compares each child of the parent with this transform and stops at the first match; for
        // example, the third child returns 2.
        for (int i = 0; i < transform.parent.transform.childCount; i++)
        {
            if (transform.parent.transform.GetChild(i).transform == this.transform)
            {
                TargetIndex = i;
                break;
            }
        }
        return TargetIndex;
    }




}
