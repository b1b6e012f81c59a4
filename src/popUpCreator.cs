/*
 * BeginConversation queues a texture path and ignores category. Update instantiates the PopUp
 * prefab for the head of the queue, destroys it after 3 s and takes the next entry on a later
 * frame. clearList drops the queue and the pop-up being shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Shows the achievements' pop-ups one after another, each for 3 s of game time.
[Serializable]
public class popUpCreator : MonoBehaviour
{
    /// <summary>
    /// Protected so popUpBonusCreator queues into the same list.
    /// </summary>
    protected List<string> waitingList = new List<string>();
    private GameObject popUp;
    private float shownTime;

    public virtual void BeginConversation(int number, int category)
    {
        this.waitingList.Add("PopUps/Achievement" + number);
    }

    public virtual void Update()
    {
        if (this.popUp)
        {
            this.shownTime += Time.deltaTime;
            if (this.shownTime >= 3)
            {
                Destroy(this.popUp);
            }
        }
        else if (this.waitingList.Count > 0)
        {
            this.popUp = Instantiate(Resources.Load("PopUp")) as GameObject;
            this.popUp.name = "PopUp";
            this.popUp.guiTexture.texture = Resources.Load(this.waitingList[0]) as Texture;
            this.waitingList.RemoveAt(0);
            this.shownTime = 0;
        }
    }

    public virtual void clearList()
    {
        this.waitingList.Clear();
        Destroy(this.popUp);
    }
}
