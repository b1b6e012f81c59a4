/*
 * Fits the orthographic camera to the screen: its size is height/width times 8.75.
 */
using UnityEngine;
using System;

[Serializable]
public class CameraScaling : MonoBehaviour {

	public virtual void Start () {
		Camera.mainCamera.orthographicSize = Screen.height *1.0f /Screen.width *8.75f;
	
	}
}
