using UnityEngine;
using System;

// Rises from nothing, a board's length ahead of the camera, to full height when the camera reaches it.
[Serializable]
public class UpDown : MonoBehaviour {
	
	public virtual void ReScale(float cameraZ){
		Vector3 scale = transform.localScale;
		scale.y = Mathf.Clamp01(1 - (transform.position.z - cameraZ) / 17.5f);
		transform.localScale = scale;
	}
}
