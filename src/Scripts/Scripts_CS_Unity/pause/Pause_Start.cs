/*
 * Pause button. Pressing arms it and shows the pressed texture, and leaving it disarms it.
 * Releasing while armed spawns the Pause_Screen, freezes time with timeScale 0 and destroys the
 * object named Pause_Button.
 */
using UnityEngine;
using System;

[Serializable]
public class Pause_Start: MonoBehaviour
{
	  public GameObject newobject;
	  private bool readyToOpen;
	
  		public virtual void OnMouseUp (){
			if (readyToOpen){
        	newobject = Instantiate(Resources.Load("Pause_Screen")) as GameObject;
        	newobject.name="Pause_Screen";
       	 	Time.timeScale = 0;
			
			guiTexture.texture = Resources.Load("PauseEndLevel/Pause_Button") as Texture;
			Destroy(GameObject.Find("Pause_Button"));
			}
		}
	  
	  public virtual void OnMouseDown (){
		  readyToOpen = true;
	      guiTexture.texture = Resources.Load("PauseEndLevel/Pause_Button_Pressed") as Texture;
	  } 
	  
	  public virtual void OnMouseExit(){
		  readyToOpen = false;
		  guiTexture.texture = Resources.Load("PauseEndLevel/Pause_Button") as Texture;
		  } 
		
	public virtual void Start () {
		Rect inset = guiTexture.pixelInset;
		inset.height = Screen.height *0.15f;
		inset.width = Screen.width * 0.15f;
		guiTexture.pixelInset = inset;
		Vector3 position = transform.position;
		position.y = 0.825f;
		position.x = 0;
		transform.position = position;
	}
	
	public virtual void Update(){
        // The home button or Escape arms the button and opens the pause screen directly, without a
        // press on the button.
        if (Input.GetButton("home") || Input.GetKeyDown(KeyCode.Escape)) { readyToOpen = true; OnMouseUp(); }
        if (Input.touchCount > 0){
            // Touch begins and ends are hit-tested against the texture and passed to the mouse
            // handlers.
            if (Input.GetTouch(0).phase == TouchPhase.Began) if (this.guiTexture.HitTest(Input.GetTouch(0).position)) this.OnMouseDown();
            if (Input.GetTouch(0).phase == TouchPhase.Ended) if (this.guiTexture.HitTest(Input.GetTouch(0).position)) this.OnMouseUp();
        }
		}
}
