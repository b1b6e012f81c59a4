/*
 * Awards base-time bonuses for the shield count from Achievements, across seven thresholds from 30
 * to 650 with bonuses 1, 2, 2, 3, 3, 3, 3. Construction registers the object with the observable
 * and finds the popUpCreator on the Controller object. observerUpdate refreshes the count; code 0
 * then unlocks each newly reached, unflagged tier with a popup, and code 1 re-adds every reached
 * tier's bonus without touching the flags.
 */
using UnityEngine;

[System.Serializable]
public class ShieldAchievement : Observer {
	
	private Observable myObservable;
    private shieldAchievement shieldCollected;
    private popUpCreator achievementWave;
    private Achievements tmp;
    private int myShield;
    private int i;
    private int result;
    
    /// <summary>
    /// Requires an active scene object named Controller with a popUpCreator; if none exists,
    /// GameObject.Find returns null and the GetComponent call throws.
    /// </summary>
    public ShieldAchievement(Observable myObservable) {
        this.myObservable = myObservable;
        this.myObservable.setObserver(this);  
        tmp = myObservable as Achievements;
        achievementWave =  GameObject.Find("Controller").GetComponent(typeof(popUpCreator)) as popUpCreator;
	}
	
	public virtual void observerUpdate (Observable myObservable, int variable) {
		
		// When the observable is not an Achievements, myShield keeps its previous value, which is
		// zero before the first read.
		if(tmp != null){
                       myShield = tmp.getShield();
        			   }
    
		switch(variable)
		{
		// Tiers are independent, so a jump can unlock several at once. For example, 150 shields
		// with no flags unlocks tiers 0 to 2, adding 1 + 2 + 2 = 5 and opening three popups, each
		// with second argument 8.
		case 0:
		i = 0;
		result = 30;
		  if(myShield >= result)
		  	if(tmp.getCollectedShieldAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : have collected " + result + " discs! +1 second");
				// The flag set to 1 stops this tier from firing again on later code-0 updates.
				tmp.setCollectedShieldAchievement(i , 1);
				tmp.addBaseTime(1);
				achievementWave.BeginConversation(8,8);
		   }
		  i = 1;
		  result = 70;
		  if(myShield >= result)
		  	if(tmp.getCollectedShieldAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : have collected " + result + " discs! +1 second");
				tmp.setCollectedShieldAchievement(i , 1);
				tmp.addBaseTime(2);
				achievementWave.BeginConversation(16,8);
		   }
		  i = 2;
		  result = 120;
		  if(myShield >= result)
		  	if(tmp.getCollectedShieldAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : have collected " + result + " discs! +2 second");
				tmp.setCollectedShieldAchievement(i , 1);
				tmp.addBaseTime(2);
				achievementWave.BeginConversation(24,8);
			}
		  i = 3;
		  result = 180;
		  if(myShield >= result)
		  	if(tmp.getCollectedShieldAchievement(i) == 0)
		  	{    
				Debug.Log("[ACHIEVEMENT] : have collected " + result + " discs! +2 second");
				tmp.setCollectedShieldAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(28,8);
			}
		  i = 4;
		  result = 280;
		  if(myShield >= result)
		  	if(tmp.getCollectedShieldAchievement(i) == 0)
		  	{    
				Debug.Log("[ACHIEVEMENT] : have collected " + result + " discs! +3 second");
				tmp.setCollectedShieldAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(35,8);
			}
		  i = 5;
		  result = 420;
		  if(myShield >= result)
		  	if(tmp.getCollectedShieldAchievement(i) == 0)
		  	{    
				Debug.Log("[ACHIEVEMENT] : have collected " + result + " discs! +3 second");
				tmp.setCollectedShieldAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(44,8);
			}
		  i = 6;
		  result = 650;
		  if(myShield >= result)
		  	if(tmp.getCollectedShieldAchievement(i) == 0)
		  	{    
				Debug.Log("[ACHIEVEMENT] : have collected " + result + " discs! +3 second");
				tmp.setCollectedShieldAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(52,8);
			}
		  break;
		  
		  // The flags are ignored here, so each call re-adds all reached bonuses; 650 or more
		  // shields adds the full ladder of 17 every time.
		  case 1:
		  
		  i = 0;
		  result = 30;
		  if(myShield >= result)
			tmp.addBaseTime(1);
		  i = 1;
		  result = 70;
		  if(myShield >= result)
			tmp.addBaseTime(2);
		  i = 2;
		  result = 120;
		  if(myShield >= result)
			tmp.addBaseTime(2);
		  i = 3;
		  result = 180;
		  if(myShield >= result)
			tmp.addBaseTime(3);
		  i = 4;
		  result = 280;
		  if(myShield >= result)
			tmp.addBaseTime(3);
		  i = 5;
		  result = 420;
		  if(myShield >= result)
			tmp.addBaseTime(3);
		  i = 6;
		  result = 650;
		  if(myShield >= result)
			tmp.addBaseTime(3);
		  
		  break;
		}
	}	
	
			
}	
