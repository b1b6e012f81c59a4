/*
 * Uses the same press, exit and release flag as the other buttons, but a completed click first
 * resets every statistic and achievement on the persistent Controller object, then plays a random
 * clip from the Sounds resource folder. Both textures come from the same resource, so the button
 * looks the same when pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class Button_Yes_Pressed : MonoBehaviour
{
    private Texture plain;
    private Texture pressed;
    private bool state;
    public object[] buttonsounds;

    public virtual void Start()
    {
        this.gameObject.AddComponent("AudioSource");
        this.pressed = Resources.Load("yes") as Texture;
        this.plain = Resources.Load("yes") as Texture;
    }

    public virtual void OnMouseDown()
    {
        this.renderer.material.mainTexture = this.pressed;
        this.state = true;
    }

    public virtual void OnMouseExit()
    {
        this.renderer.material.mainTexture = this.plain;
        this.state = false;
    }

    public virtual void OnMouseUp()
    {
        // clearStats also calls SaveResults, so the reset is written to PlayerPrefs at once.
        if (this.state)
        {
            (GameObject.Find("Controller").GetComponent(typeof(Controller_script)) as Controller_script).clearStats();
            this.buttonsounds = Resources.LoadAll("Sounds", typeof(AudioClip));
            this.audio.clip = this.buttonsounds[UnityEngine.Random.Range(0, this.buttonsounds.Length)] as AudioClip;
            this.audio.Play();
            this.renderer.material.mainTexture = this.plain;
        }
    }
}
