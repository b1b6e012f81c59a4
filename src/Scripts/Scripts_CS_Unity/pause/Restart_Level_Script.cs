/*
 * Restart button. On release it unfreezes time, plays a random clip from the Sounds resources on
 * the AudioSource added at Start, and reloads the current scene.
 */
using UnityEngine;
using System;

[Serializable]
public class  Restart_Level_Script: MonoBehaviour{
	
	public GameObject newobject;
	public object[] buttonsounds; 

	
  	public virtual void OnMouseUp (){
		// timeScale is reset before reloading because it is a global setting that stays in force
		// across scene loads.
		Time.timeScale = 1;
			
		//SFX
		buttonsounds = Resources.LoadAll("Sounds", typeof(AudioClip));
		// Range with int bounds excludes the upper bound, so the index stays inside buttonsounds.
		audio.clip = buttonsounds[UnityEngine.Random.Range(0, buttonsounds.Length)] as AudioClip;
		audio.Play(); 
		 
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public virtual void Start () {
		gameObject.AddComponent("AudioSource");
		Rect inset = guiTexture.pixelInset;
		inset.height = Screen.height *0.2f;
		inset.width = Screen.width * 0.2f;
		guiTexture.pixelInset = inset;
		Vector3 position = transform.position;
		position.y = 0.52f;
		position.x = 0.05f;
		transform.position = position;
	}
 	public virtual void OnMouseDown(){
      		guiTexture.texture = Resources.Load("PauseEndLevel/Restart_Button_Pressed") as Texture;
		}
	
	public virtual void Update(){
        if (Input.touchCount > 0){
            if (Input.GetTouch(0).phase == TouchPhase.Began) if (this.guiTexture.HitTest(Input.GetTouch(0).position)) this.OnMouseDown();
            if (Input.GetTouch(0).phase == TouchPhase.Ended) if (this.guiTexture.HitTest(Input.GetTouch(0).position)) this.OnMouseUp();
        }
		}
}
