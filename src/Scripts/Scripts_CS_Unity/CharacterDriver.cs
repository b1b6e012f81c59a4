/*
 * Moves the player and Main Camera the same step along z each frame, carrying the leftover part of
 * a meter in distance between frames.
 */
using UnityEngine;
using System;

// Runs the player and the camera forward, counting each whole meter.
[Serializable]
public class CharacterDriver : MonoBehaviour {
	
	private float speed = 6;
	private float distance;
	private Transform cameraObject;
	private GameController gameController;
	
	public virtual void Start(){
		cameraObject = GameObject.Find("Main Camera").transform;
		gameController = GameObject.Find("GameController").GetComponent(typeof(GameController)) as GameController;
	}
	
	public virtual void Update(){
		float step = speed * Time.deltaTime;
		Vector3 position = transform.position;
		position.z = position.z + step;
		transform.position = position;
		position = cameraObject.position;
		position.z = position.z + step;
		cameraObject.position = position;
		distance += step;
		// At speed 6 and 1/60 s frames a step is 0.1, so addMeters runs every tenth frame; a step
		// above 1 calls it more than once.
		while (distance >= 1){
			distance -= 1;
			gameController.addMeters();
		}
	}
	
	public virtual void increseSpeed(){
		speed += 1;
	}
}
