/*
 * Holds follow-camera settings that are copied onto an ARPGFollowCameraController. The base
 * SetValue does nothing, so the settings are applied only through the currentCameraMode override.
 */
using UnityEngine;
using System;

public class cameraMode
{
    public float minDistance = 7;
    public float maxDistance = 15;
    public float targetHeight = 1.5f;
    //镜头初始的旋转角度X
    public float camXAngel = 50;
    public float camYOffsetAngel; //上下偏移角度
    public float startingDistance = 7;
    //摄像头中心偏移
    public Vector3 centerOffset = new Vector3(0, 0, 0);
    public Transform target;

    public virtual void SetValue(ARPGFollowCameraController cameraConfig)
    {

    }

	
}

[Serializable]
public class currentCameraMode : cameraMode
{
    public override void SetValue(ARPGFollowCameraController cameraConfig)
    {
        cameraConfig.minDistance = minDistance;
        cameraConfig.maxDistance = maxDistance;
        cameraConfig.targetHeight = targetHeight;
        cameraConfig.camXAngle = camXAngel;
        cameraConfig.camYOffsetAngel = camYOffsetAngel;
        // The centre offset is written to the controller's targetPosition.
        cameraConfig.targetPosition = centerOffset;
    }
}
