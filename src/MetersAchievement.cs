/*
 * Awards base-time bonuses for distance, using seven meter thresholds from 200 to 20000 with
 * bonuses 1, 2, 2, 3, 3, 3, 3. The constructor registers with the observable, casts it to
 * Achievements and looks up the popUpCreator on the Controller object. observerUpdate reads
 * getMeters, then either unlocks unflagged tiers (code 0) or re-adds every reached tier's bonus
 * (code 1).
 */
using UnityEngine;

[System.Serializable]
public class MetersAchievement : Observer {
	
	private Observable myObservable;
    private metersAchievement metersRuned;
    private popUpCreator achievementWave;
    private Achievements tmp;
    private int myMeters;
   
    private int i;
    private int result;
    
    /// <summary>
    /// A scene object named Controller that holds a popUpCreator must exist at construction;
    /// otherwise the lookup throws on a null result.
    /// </summary>
    public MetersAchievement(Observable myObservable) {
        this.myObservable = myObservable;
        this.myObservable.setObserver(this);  
        tmp = myObservable as Achievements;
        achievementWave =  GameObject.Find("Controller").GetComponent(typeof(popUpCreator)) as popUpCreator;
	}
	
	public virtual void observerUpdate (Observable myObservable, int variable) {
		
		// Without an Achievements observable, the previous meter value (initially zero) stays in
		// use.
		if(tmp != null)
		   myMeters = tmp.getMeters();
		   
		switch(variable)
		{
		// Each tier unlocks once and its flag is then set to 1. For example, 1600 meters with no
		// flags unlocks tiers 0 and 1, adding 3 in total and opening two popups with second
		// argument 2.
		case 0:
		i = 0;
		result = 200;
		  if(myMeters >= result)
		  	if(tmp.getMetersAchievement(i) == 0)
		   {    
			 Debug.Log("[ACHIEVEMENT] : ran" + result  + " meters! +1 second");
			 tmp.setMetersAchievement(i , 1);
			 tmp.addBaseTime(1);
			 achievementWave.BeginConversation(2,2);
		   }
		  i = 1;
          result = 1500;
		  if(myMeters >= result)
		  	if(tmp.getMetersAchievement(i) == 0)
		   {    
		     Debug.Log("[ACHIEVEMENT] : ran," + result  + " meters! +2 second");
			 tmp.setMetersAchievement(i , 1);
			 tmp.addBaseTime(2);
			 achievementWave.BeginConversation(11,2);
		   }
		  i = 2;	
		  result = 3000;
		  if(myMeters >= result)
		  	if(tmp.getMetersAchievement(i) == 0)
		   {    
		     Debug.Log("[ACHIEVEMENT] : ran," + result  + " metrow! +2 second");
			 tmp.setMetersAchievement(i , 1);
			 tmp.addBaseTime(2);
			 achievementWave.BeginConversation(17,2);
		   }
		  i = 3;
		  result = 5000;
		   if(myMeters >= result)
		  	if(tmp.getMetersAchievement(i) == 0)
		   {    
		     Debug.Log("[ACHIEVEMENT] : ran," + result  + " meters! +2 second");
			 tmp.setMetersAchievement(i , 1);
			 tmp.addBaseTime(3);
			 achievementWave.BeginConversation(26,2);
		   }
		  i = 4;
		  result = 7500;
		  if(myMeters >= result)
		  	if(tmp.getMetersAchievement(i) == 0)
		   {    
			 Debug.Log("[ACHIEVEMENT] : ran," + result + " meters! +3 second");
			 tmp.setMetersAchievement(i , 1);
			 tmp.addBaseTime(3);
			 achievementWave.BeginConversation(33,2);
		   }
		  i = 5;
		  result = 11500;
		  if(myMeters >= result)
		  	if(tmp.getMetersAchievement(i) == 0)
		   {    
			  Debug.Log("[ACHIEVEMENT] : ran," + result  + " meters! +3 second");
			  tmp.setMetersAchievement(i , 1);
			  tmp.addBaseTime(3);
			  achievementWave.BeginConversation(42,2);
		   }
		  i = 6;
		  result = 20000;
		  if(myMeters >= result)
		  	if(tmp.getMetersAchievement(i) == 0)
		   {    
		      Debug.Log("[ACHIEVEMENT] : ran," + result  + " meters! +3 second");
			  tmp.setMetersAchievement(i , 1);
			  tmp.addBaseTime(3);
			  achievementWave.BeginConversation(50,2);
		   }
		  break;
		  
		  // Flags are not consulted here, so every reached tier adds its bonus again on each call.
		  // For example, 5000 meters adds 1 + 2 + 2 + 3 = 8.
		  case 1:
		  
		  i = 0;
		result = 200;
		  if(myMeters >= result)
			tmp.addBaseTime(1);
		  i = 1;
          result = 1500;
		  if(myMeters >= result)
			tmp.addBaseTime(2);  
		  i = 2;	
		  result = 3000;
		  if(myMeters >= result)
			tmp.addBaseTime(2);
		  i = 3;
		  result = 5000;
		  if(myMeters >= result)
			tmp.addBaseTime(3);
		  i = 4;
		  result = 7500;
		  if(myMeters >= result)
			tmp.addBaseTime(3);
		  i = 5;
		  result = 11500;
		  if(myMeters >= result)
			tmp.addBaseTime(3);
		  i = 6;
		  result = 20000;
		  if(myMeters >= result)
			tmp.addBaseTime(3);
		  
		  break;
		}
	}		
}	
