/*
 * Turns music off when clicked, then refreshes this icon and the five music pins so each shows the
 * current level. Start caches the textures and pin components. The controller reference comes from
 * Starter, which Controller_Create calls after the persistent Controller exists. Reload shows the
 * OFF texture only when Music_Level is exactly 0.
 */
using System;
using UnityEngine;

[Serializable]
public class Music_Icon : MonoBehaviour
{
    private Controller_script controller;
    private Texture ON;
    private Texture OFF;
    private Pin_Music_Control pin1;
    private Pin_Music_Control pin2;
    private Pin_Music_Control pin3;
    private Pin_Music_Control pin4;
    private Pin_Music_Control pin5;
    private Music_Icon pin0;

    public virtual void Start()
    {
        ON = Resources.Load("Music_ON") as Texture;
        OFF = Resources.Load("Music_OFF") as Texture;
        // pin0 is found by name, so with a single Music_Icon object it is this same component; its
        // Reload refreshes this icon.
        pin0 = GameObject.Find("Music_Icon").GetComponent(typeof(Music_Icon)) as Music_Icon;
        pin1 = GameObject.Find("Pin_Music_1").GetComponent(typeof(Pin_Music_Control)) as Pin_Music_Control;
        pin2 = GameObject.Find("Pin_Music_2").GetComponent(typeof(Pin_Music_Control)) as Pin_Music_Control;
        pin3 = GameObject.Find("Pin_Music_3").GetComponent(typeof(Pin_Music_Control)) as Pin_Music_Control;
        pin4 = GameObject.Find("Pin_Music_4").GetComponent(typeof(Pin_Music_Control)) as Pin_Music_Control;
        pin5 = GameObject.Find("Pin_Music_5").GetComponent(typeof(Pin_Music_Control)) as Pin_Music_Control;
    }

    public virtual void Starter()
    {
        controller = GameObject.Find("Controller").GetComponent(typeof(Controller_script)) as Controller_script;
    }

    public virtual void OnMouseUp()
    {
        this.controller.Music_Level = 0;
        pin0.Reload();
        pin1.Reload();
        pin2.Reload();
        pin3.Reload();
        pin4.Reload();
        pin5.Reload();
    }

    public virtual void Reload()
    {
        // Any nonzero level, even a very small one, shows the ON texture.
        if (this.controller.Music_Level == 0)
        {
            this.renderer.material.mainTexture = this.OFF;
        }
        else
        {
            this.renderer.material.mainTexture = this.ON;
        }
    }
}
