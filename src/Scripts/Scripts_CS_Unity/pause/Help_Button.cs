/*
 * Help button on the pause screen, sized to 20% of the screen and placed at viewport (0.05, 0.28).
 * Pressing shows the pressed texture. Releasing restores the normal texture and toggles a Hint
 * object: an existing one is destroyed, otherwise one is created and given the hint texture for
 * the current scene index. Touches that begin or end on the button go to the same handlers.
 */
using UnityEngine;
using System;

[Serializable]
public class  Help_Button: MonoBehaviour{
	
	public GameObject newobject;
	
	public virtual void Start () {
		Rect inset = guiTexture.pixelInset;
		inset.height = Screen.height *0.2f;
		inset.width = Screen.width * 0.2f;
		guiTexture.pixelInset = inset;
		Vector3 position = transform.position;
		position.y = 0.28f;
		position.x = 0.05f;
		transform.position = position;
	}
	
	public virtual void OnMouseDown(){
		
			guiTexture.texture = Resources.Load("PauseEndLevel/Pause_Graphics/Help_Button_Pressed") as Texture;
			}
	
	public virtual void  OnMouseUp (){
		guiTexture.texture = Resources.Load("PauseEndLevel/Pause_Graphics/Help_Button") as Texture;
		
		if (GameObject.Find("Hint") != null)
			Destroy(GameObject.Find("Hint"));
		else{
			newobject = Instantiate(Resources.Load("Hint")) as GameObject;
			newobject.name="Hint";
			newobject.guiTexture.texture = Resources.Load("Hints/Hint" + Application.loadedLevel) as Texture;
			}
	}
	
	public virtual void Update(){
        if (Input.touchCount > 0){
            if (Input.GetTouch(0).phase == TouchPhase.Began) if (this.guiTexture.HitTest(Input.GetTouch(0).position)) this.OnMouseDown();
            if (Input.GetTouch(0).phase == TouchPhase.Ended) if (this.guiTexture.HitTest(Input.GetTouch(0).position)) this.OnMouseUp();
        }
		}
}
