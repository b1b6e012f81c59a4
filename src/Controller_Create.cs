/*
 * Runs at scene start to get one persistent controller. If no object named Controller exists, it
 * creates one from the prefab and names it so later Find calls locate it. Otherwise it calls
 * Starter on the surviving controller to close out the finished run. It then calls Starter on the
 * music icon and the five music pins, which must happen after the controller exists.
 */
using System;
using UnityEngine;

[Serializable]
public class Controller_Create : MonoBehaviour
{
    private GameObject nowy;

    public virtual void Start()
    {
        if (GameObject.Find("Controller") == null)
        {
            nowy = Instantiate(Resources.Load("Controller_Prefab")) as GameObject;
            nowy.name = "Controller";
        }
        else
        {
            (GameObject.Find("Controller").GetComponent(typeof(Controller_script)) as Controller_script).Starter();
        }
        (GameObject.Find("Music_Icon").GetComponent(typeof(Music_Icon)) as Music_Icon).Starter();
        (GameObject.Find("Pin_Music_1").GetComponent(typeof(Pin_Music_Control)) as Pin_Music_Control).Starter();
        (GameObject.Find("Pin_Music_2").GetComponent(typeof(Pin_Music_Control)) as Pin_Music_Control).Starter();
        (GameObject.Find("Pin_Music_3").GetComponent(typeof(Pin_Music_Control)) as Pin_Music_Control).Starter();
        (GameObject.Find("Pin_Music_4").GetComponent(typeof(Pin_Music_Control)) as Pin_Music_Control).Starter();
        (GameObject.Find("Pin_Music_5").GetComponent(typeof(Pin_Music_Control)) as Pin_Music_Control).Starter();
    }
}
