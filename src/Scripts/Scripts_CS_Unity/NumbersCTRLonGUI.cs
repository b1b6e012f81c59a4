using UnityEngine;
using System;

// A counter of the game's screen: the number that it shows.
[Serializable]
public class NumbersCTRLonGUI : MonoBehaviour {
	
	public int points;
	
	public virtual void updatePoints(int points){
		this.points = points;
	}
}
