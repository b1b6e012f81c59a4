/*
 * A click sets Controller_script.controlType to 1 and plays a random clip from the AudioClips
 * under Sounds through the AudioSource that Start adds. It then swaps textures so this button
 * looks pressed and Button_Acel looks released.
 */
using System;
using UnityEngine;

[Serializable]
public class Button_Fingers_Pressed : MonoBehaviour
{
    public object[] buttonsounds;

    public virtual void Start()
    {
        // OnMouseUp plays through this component, so Start must run before any click.
        this.gameObject.AddComponent("AudioSource");
    }

    public virtual void OnMouseUp()
    {
        (GameObject.Find("Controller").GetComponent(typeof(Controller_script)) as Controller_script).controlType = 1;
        this.buttonsounds = Resources.LoadAll("Sounds", typeof(AudioClip));
        this.audio.clip = this.buttonsounds[UnityEngine.Random.Range(0, this.buttonsounds.Length)] as AudioClip;
        this.audio.Play();
        this.setMe();
    }

    // This control type shown as chosen, the other as not.
    public virtual void setMe()
    {
        this.renderer.material.mainTexture = Resources.Load("Button_Fingers_Pressed") as Texture;
        GameObject.Find("Button_Acel").renderer.material.mainTexture = Resources.Load("Button_Acel") as Texture;
    }
}
