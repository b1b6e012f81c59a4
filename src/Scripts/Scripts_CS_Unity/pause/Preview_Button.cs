/*
 * Resume button on the pause screen. On release it recreates the Pause_Button, sets timeScale back
 * to 1 and destroys the Pause_Screen, then logs an error if the GameController object has no
 * GameController component.
 */
using UnityEngine;
using System;

[Serializable]
public class Preview_Button: MonoBehaviour{
	
	  public GameObject newobject;
	
	
	public virtual void Start () {
		Rect inset = guiTexture.pixelInset;
		inset.height = Screen.height *0.2f;
		inset.width = Screen.width * 0.2f;
		guiTexture.pixelInset = inset;
		Vector3 position = transform.position;
		position.y = 0.75f;
		position.x = 0.72f;
		transform.position = position;
	}
	
	public virtual void OnMouseUp(){
		newobject = Instantiate(Resources.Load("Pause_Button")) as GameObject;
        newobject.name="Pause_Button";
       	// Setting timeScale to 1 undoes the freeze applied when the pause screen opened.
       	Time.timeScale = 1;
		Destroy(GameObject.Find("Pause_Screen"));
		if (GameObject.Find("GameController").GetComponent(typeof(GameController)) == null)
			Debug.LogError("MISSING FROM GAME CONTROLLER BOARD, I can not show GUI");
		  
	
		
	}
			
			
	
  	/// <summary>
  	/// Left empty, so touch begins passed on by Update do nothing; only release acts.
  	/// </summary>
  	public virtual void OnMouseDown(){}
	
	public virtual void Update(){
        if (Input.touchCount > 0){
            if (Input.GetTouch(0).phase == TouchPhase.Began) if (this.guiTexture.HitTest(Input.GetTouch(0).position)) this.OnMouseDown();
            if (Input.GetTouch(0).phase == TouchPhase.Ended) if (this.guiTexture.HitTest(Input.GetTouch(0).position)) this.OnMouseUp();
        }
		}
}
