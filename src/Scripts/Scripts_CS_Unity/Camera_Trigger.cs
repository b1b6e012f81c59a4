/*
 * Each frame, passes this object's local z position to ReScale on every UpDown found at Start, so
 * UpDown objects created after Start are never updated.
 */
using UnityEngine;
using System;

[Serializable]
public class Camera_Trigger : MonoBehaviour {
	
	private UpDown[] objectList;
	private Transform myTransform;
	
	
	public virtual void Start(){
		CreateList();
		myTransform = transform;
	}
	
	public virtual void Update(){
		Send();
	}
	
	public virtual void CreateList(){
		objectList =  (UpDown[]) GameObject.FindObjectsOfType(typeof(UpDown));
	}
	
	public virtual void Send(){
		foreach (var upDown in objectList) {
			upDown.ReScale(myTransform.localPosition.z);
			}
	}
}
