/*
 * Only lays out the mute button: 20% of screen width and height at viewport (0.05, 0.05).
 */
using UnityEngine;
using System;

[Serializable]
public class Mute_UnMute : MonoBehaviour {

	public virtual void Start () {
		Rect inset = guiTexture.pixelInset;
		inset.height = Screen.height *0.2f;
		inset.width = Screen.width * 0.2f;
		guiTexture.pixelInset = inset;
		Vector3 position = transform.position;
		position.y = 0.05f;
		position.x = 0.05f;
		transform.position = position;
	}
}
