/*
 * On a completed click, sets the shared camera target from this object's grid values, scaling x by
 * 10.5 and z by 5.8. For example, x = 2 and z = 1 give a target of (21, 5.8).
 */
using System;
using UnityEngine;

[Serializable]
public class Camera_relative_position : MonoBehaviour
{
    public float x;
    public float z;
    private Camera_move CameraObject;
    private bool IsOn;

    public virtual void Start()
    {
        CameraObject = GameObject.Find("Camera").GetComponent(typeof(Camera_move)) as Camera_move;
    }

    public virtual void OnMouseUp()
    {
        if (this.IsOn)
        {
            Camera_move.x_position = x * 10.5f;
            Camera_move.z_position = z * 5.8f;
            this.IsOn = false;
        }
    }

    public virtual void OnMouseExit()
    {
        this.IsOn = false;
    }

    public virtual void OnMouseDown()
    {
        this.IsOn = true;
    }
}
