/*
 * Copies the editor's track options, such as stops, crossings, speed and sound, onto a Stoper.
 */
using UnityEngine;



[System.Serializable]
public class currentPath : pathMode
{

    
    public override void SetValue(Stoper selectedPath)
    {
        // Non-straight tracks get their drive by casting trackDrive by integer position into
        // DriveType, while straight tracks get nonOfThem.
        if (StraitTrack == false)
        {
            selectedPath.trainDrive = (DriveType)trackDrive;
        }
        else
        {
            selectedPath.trainDrive = DriveType.nonOfThem;
        }
        selectedPath.trackSoundType = (_TrackSoundType)trackSoundType;
        selectedPath.DeadEnd = DeadEnd;

        selectedPath.stoper = stoper;
        selectedPath.speedLimit = speedLimit;
        selectedPath.RoadCrossing = RoadCrossing;
        selectedPath.TrainCrossing = TrainCrossing;
        // The speed limit is stored as text, so 40 becomes "40".
        selectedPath.TrainSpeedLimit = TrainSpeedLimitOnTrack + "";

    }


}
