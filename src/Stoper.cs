using UnityEngine;

// Listed in the order of pathMode.TrackType and pathMode.TrackSoundType, which currentPath casts by number.
public enum DriveType { FrontLeft, FrontRight, RearLeft, RearRight, REARRIGHT_, REARLEFT_, nonOfThem };
public enum _TrackSoundType { OnGround, OnBridge, InTunnel };

/// <summary>
/// A track piece's settings, which PathEditor copies from its currentPath.
/// </summary>
public class Stoper : MonoBehaviour {
	public DriveType trainDrive;
	public _TrackSoundType trackSoundType;
	public bool DeadEnd, stoper, speedLimit, RoadCrossing, TrainCrossing;
	public string TrainSpeedLimit;
}
