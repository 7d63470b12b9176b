/*
 * Holds the track options set in the editor, grouped for single and double tracks. SetValue is
 * left empty so subclasses can copy these options onto a Stoper.
 */
using UnityEngine;


public class pathMode 
{


    //single track setting
    public bool stoper, speedLimit, RoadCrossing, TrainCrossing;
    public float TrainSpeedLimitOnTrack;
    //Double Track Setting 
    public bool hardelsInPath;
    /// <summary>
    /// currentPath casts these values by position, so reordering them changes which DriveType each
    /// one maps to.
    /// </summary>
    public enum TrackType { FrontLeft, FrontRight, RearLeft, RearRight, REARRIGHT_, REARLEFT_, nonOfThem };
    public TrackType trackDrive;
    //single track choice bitween 
    public enum TrackSoundType { OnGround, OnBridge, InTunnel };
    public TrackSoundType trackSoundType;


    public int TrackPrefabNumber;

    //single Track Pblic Vsiable
    public bool  StraitTrack, DeadEnd;
    public enum singleTrackType {  Strait, Curve };
    public singleTrackType singleTracktyp;

    public virtual void SetValue (Stoper selectedPath) { }


}
