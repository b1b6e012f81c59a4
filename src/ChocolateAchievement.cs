/*
 * On each notification from Achievements it compares the chocolate total with every threshold in
 * result. Code 0 unlocks each reached threshold whose flag is still 0: it sets the flag, adds
 * seconds[i] of base time and queues pop-up popUp[i] with category 7. Code 1 adds seconds[i] for
 * every reached threshold, flagged or not.
 */
using UnityEngine;

[System.Serializable]
public class ChocolateAchievement : Observer {
	
	private Observable myObservable;
    private popUpCreator achievementWave;
    private Achievements tmp;
    private int myChocolate;
    
    // ShieldAchievement's thresholds and seconds: SpawnCoins spawns chocolate and shields in equal numbers
    private int[] result = { 30, 70, 120, 180, 280, 420, 650 };
    private int[] seconds = { 1, 2, 2, 3, 3, 3, 3 };
    private int[] popUp = { 7, 15, 23, 29, 36, 45, 53 };
    
    public ChocolateAchievement(Observable myObservable) {
        this.myObservable = myObservable;
        this.myObservable.setObserver(this);  
        tmp = myObservable as Achievements;
        achievementWave =  GameObject.Find("Controller").GetComponent(typeof(popUpCreator)) as popUpCreator;
	}
	
	public virtual void observerUpdate (Observable myObservable, int variable) {
		
		if(tmp != null)
		   myChocolate = tmp.getChocolate();
		
		// With 130 chocolates the thresholds 30, 70 and 120 are reached, so code 1 adds 1 + 2 + 2
		// = 5 seconds.
		for (int i = 0; i < result.Length; i++)
		{
		  if(myChocolate < result[i])
		  	continue;
		  switch(variable)
		  {
		  case 0:
		  	if(tmp.getCollectedChocolateAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : have collected " + result[i] + " chocolates! +" + seconds[i] + " second");
				tmp.setCollectedChocolateAchievement(i , 1);
				tmp.addBaseTime(seconds[i]);
				achievementWave.BeginConversation(popUp[i],7);
		   }
		   break;
		   
		  case 1:
			tmp.addBaseTime(seconds[i]);
			break;
		  }
		}
	}
}
