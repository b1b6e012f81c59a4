/*
 * Eases the camera each frame toward a target at height 4.8, whose x and z are static fields that
 * other scripts set.
 */
using System;
using UnityEngine;

[Serializable]
public class Camera_move : MonoBehaviour
{
    [NonSerialized]
    public static float x_position;
    [NonSerialized]
    public static float z_position;
    private int speed;

    public Camera_move()
    {
        this.speed = 7;
    }

    static Camera_move()
    {
        x_position = 0f;
        z_position = 0f;
    }

    public virtual void Update()
    {
        // The factor is speed times frame time, about 0.117 at 60 frames per second, so each frame
        // closes that fraction of the remaining gap and the camera slows as it arrives.
        this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(x_position, 4.8f, z_position), (this.speed * Time.deltaTime));
    }
}
