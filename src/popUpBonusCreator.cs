using System;
using UnityEngine;

// The bonus pop-ups (1: each 50 m, 2: each 50 coins), shown as popUpCreator shows the achievements'.
[Serializable]
public class popUpBonusCreator : popUpCreator
{
    public virtual void BeginConversation(int bonus)
    {
        this.waitingList.Add("PopUps/Bonus" + bonus);
    }
}
