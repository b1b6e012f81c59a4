using System;
using UnityEngine;

// A counter of the menu: the number that it shows.
[Serializable]
public class NumbersCTRL : MonoBehaviour
{
    public int points;

    public virtual void updatePoints(int points)
    {
        this.points = points;
    }
}
