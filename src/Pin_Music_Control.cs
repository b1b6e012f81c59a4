/*
 * One pin of five volume steps: a click sets Music_Level to level / 5 and makes Music_Icon and the
 * pins Pin_Music_1 to Pin_Music_5 redraw. Starter must be called before a click or Reload, as only
 * Starter sets controller.
 */
using System;
using UnityEngine;

[Serializable]
public class Pin_Music_Control : MonoBehaviour
{
    public int level;
    private Controller_script controller;
    private Texture ON;
    private Texture OFF;

    public virtual void Start()
    {
        ON = Resources.Load("Pin_Music_ON") as Texture;
        OFF = Resources.Load("Pin_Music_OFF") as Texture;
    }

    public virtual void Starter()
    {
        controller = GameObject.Find("Controller").GetComponent(typeof(Controller_script)) as Controller_script;
    }

    public virtual void OnMouseUp()
    {
        this.controller.Music_Level = this.level / 5f;
        (GameObject.Find("Music_Icon").GetComponent(typeof(Music_Icon)) as Music_Icon).Reload();
        for (int pin = 1; pin <= 5; pin++)
        {
            (GameObject.Find("Pin_Music_" + pin).GetComponent(typeof(Pin_Music_Control)) as Pin_Music_Control).Reload();
        }
    }

    public virtual void Reload()
    {
        // After pin 3 is clicked Music_Level is 0.6, so pins 1 to 3 show ON and pins 4 and 5 show
        // OFF.
        if (this.controller.Music_Level >= this.level / 5f)
        {
            this.renderer.material.mainTexture = this.ON;
        }
        else
        {
            this.renderer.material.mainTexture = this.OFF;
        }
    }
}
