/*
 * Awards base-time bonuses for four coin tallies (all coins, gold, silver and bronze), each with
 * seven rising thresholds. The constructor registers the object with an observable and keeps it
 * cast to Achievements, which supplies the counts, the per-tier collected flags and addBaseTime.
 * It also finds a popUpCreator on the scene object named Controller. observerUpdate reads the four
 * counts, then acts on its variable code: 0 unlocks each newly reached tier once, and 1 re-adds
 * the bonus of every reached tier.
 */
using UnityEngine;

[System.Serializable]
public class CoinsAchievement : Observer {
	
	private int myCoins;
	private int myGoldCoins;
	private int mySilverCoins;
	private int myBronzeCoins;
	private Observable myObservable;
    private coinsAchievement coinsCollect;
    private goldCoinsAchievement goldCoinsCollect;
    private silverCoinsAchievement silverCoinsCollect;
    private bronzeCoinsAchievement bronzeCoinsCollect;
    /// <summary>
    /// The observable cast to Achievements; it is null when the observable is another type, and
    /// then observerUpdate keeps the counts from the previous call (zero before any read).
    /// </summary>
    private Achievements tmp;
    /// <summary>
    /// Shows the unlock popups; found once at construction and reused for every update.
    /// </summary>
    private popUpCreator achievementWave;
    
    /// <summary>
    /// Scratch tier index and threshold, overwritten before each check, so their values carry
    /// nothing from one call to the next.
    /// </summary>
    private int i;
    private int condition;
    
    /// <summary>
    /// Registration comes before the cast, so the observer is attached even when the observable is
    /// not an Achievements. GameObject.Find returns null when no active object is named Controller,
    /// and calling GetComponent on that throws. So such an object, holding a popUpCreator, must
    /// exist when this is constructed.
    /// </summary>
    public CoinsAchievement(Observable myObservable) {
        this.myObservable = myObservable;
        this.myObservable.setObserver(this);  
        tmp = myObservable as Achievements;
        achievementWave =  GameObject.Find("Controller").GetComponent(typeof(popUpCreator)) as popUpCreator;
	}
	
	/// <summary>
	/// Only codes 0 and 1 act; any other value just refreshes the counts and leaves the switch
	/// without a matching case.
	/// </summary>
	public virtual void observerUpdate (Observable myObservable, int variable) {
		
		// Snapshot all four counts first, so every tier check below compares against the same
		// values.
		if(tmp != null)
		{
		   	myCoins = tmp.getCoins();
			myGoldCoins = tmp.getGoldCoins();
			mySilverCoins = tmp.getSilverCoins();
			myBronzeCoins = tmp.getBronzeCoins();	  
	    }
	    
		switch(variable)
		{
		// Case 0 unlocks tiers, and each tier is checked on its own, so one update can unlock
		// several. With myCoins at 2500 and no flags set, tiers 0 and 1 both fire, adding 1 + 2 =
		// 3 base time and opening two popups.
		case 0:
		
		i = 0;
		condition = 400;
		  // Both nested conditions must hold: the count is at or above the threshold and the
		  // tier's flag is still 0.
		  if(myCoins >= condition)
		  	if(tmp.getCollectedCoinsAchievement(i) == 0)
		    	{    
				   Debug.Log("[ACHIEVEMENT] : I have " + condition + " coin! +1 secounds");
				   // Setting the flag to 1 makes every later update skip this tier, even while the
				   // count stays above the threshold.
				   tmp.setCollectedCoinsAchievement(i , 1);
				   tmp.addBaseTime(1);
				   // For coin tiers the second BeginConversation argument is 3 throughout, and the
				   // first differs per tier.
				   achievementWave.BeginConversation(3,3);
				}
        // The tiers run in ascending order, and the bonus ladder for the seven coin tiers is 1, 2,
        // 2, 3, 3, 3, 3.
        i = 1;
        condition = 2000;
		  if(myCoins >= condition)
		  	if(tmp.getCollectedCoinsAchievement(i) == 0)
		  	{    
				Debug.Log("[ACHIEVEMENT] :  I have " + condition + " coin! +1 sekunda");
				tmp.setCollectedCoinsAchievement(i , 1);
				tmp.addBaseTime(2);
				achievementWave.BeginConversation(9,3);
			}
		i = 2;
		condition = 3500;
		  if(myCoins >= condition)
		  	if(tmp.getCollectedCoinsAchievement(i) == 0)
		    {  
				Debug.Log("[ACHIEVEMENT] :  I have " + condition + " coin! +2 sekunda");
				tmp.setCollectedCoinsAchievement(i , 1);
				tmp.addBaseTime(2);
			    achievementWave.BeginConversation(18,3);
			}
	    i = 3;
	    condition = 6000;
		  if(myCoins >= condition)
		  	if(tmp.getCollectedCoinsAchievement(i) == 0)
		  	{    
				Debug.Log("[ACHIEVEMENT] :  I have " + condition + " coin! +2 sekunda");
			    tmp.setCollectedCoinsAchievement(i , 1);
			    tmp.addBaseTime(3);
			    achievementWave.BeginConversation(27,3);
			}
	    i = 4;
	    condition = 9000;
		  if(myCoins >= condition)
		  	if(tmp.getCollectedCoinsAchievement(i) == 0)
		  	{   
				Debug.Log("[ACHIEVEMENT] :  I have " + condition + " coin! +3 sekunda");
			    tmp.setCollectedCoinsAchievement(i , 1);
			    tmp.addBaseTime(3);
			     achievementWave.BeginConversation(34,3);
			}
	    i = 5;
	    condition = 14000;
		  if(myCoins >= condition)
		  	if(tmp.getCollectedCoinsAchievement(i) == 0)
		  	{    
				Debug.Log("[ACHIEVEMENT] : uzbierales " + condition + " monet! +3 sekunda");
			    tmp.setCollectedCoinsAchievement(i , 1);
			    tmp.addBaseTime(3);
			    achievementWave.BeginConversation(43,3);
			}
	    i = 6;
	    condition = 20000;
		  if(myCoins >= condition)
		  	if(tmp.getCollectedCoinsAchievement(i) == 0)
		  	{  
				Debug.Log("[ACHIEVEMENT] :  I have " + condition + " coin! +3 sekunda");
			    tmp.setCollectedCoinsAchievement(i , 1);
			    tmp.addBaseTime(3);
			    achievementWave.BeginConversation(51,3);
			}
		// Gold tiers follow the same pattern with thresholds from 40 to 1800, their own flag array
		// and the same bonus ladder. The popup's second argument is 4 here.
		i = 0;
		condition = 40;
		  if(myGoldCoins >= condition)
		  	if(tmp.getCollectedGoldenCoinsAchievement(i) == 0)
		  	{     
				Debug.Log("[ACHIEVEMENT] : I have " + condition + " gold coin! +1 secounds");
				tmp.setCollectedGoldenCoinsAchievement(i , 1);
				tmp.addBaseTime(1);
				achievementWave.BeginConversation(4,4);
			}
        i = 1;
        condition = 160;
		  if(myGoldCoins >= condition)
		  	if(tmp.getCollectedGoldenCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + "gold coin! +1 secounds");
				tmp.setCollectedGoldenCoinsAchievement(i , 1);
				tmp.addBaseTime(2);
				achievementWave.BeginConversation(14,4);
			}
		   i = 2;
		   condition = 280;
		  if(myGoldCoins >= condition)
		  	if(tmp.getCollectedGoldenCoinsAchievement(i) == 0)
		   {     
				Debug.Log("[ACHIEVEMENT] : I have " + condition + "gold coin! +2 secounds");
				tmp.setCollectedGoldenCoinsAchievement(i , 1);
				tmp.addBaseTime(2);
				achievementWave.BeginConversation(19,4);
			}
		   i = 3;
		   condition = 460;
		  if(myGoldCoins >= condition)
		  	if(tmp.getCollectedGoldenCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + " gold coin! +2 secounds");
				tmp.setCollectedGoldenCoinsAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(32,4);
			}
		   i = 4;
		   condition =700;
		  if(myGoldCoins >= condition)
		  	if(tmp.getCollectedGoldenCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + " gold coin! +3 secounds");
				tmp.setCollectedGoldenCoinsAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(39,4);
			}
		   i = 5;
		   condition = 1100;
		  if(myGoldCoins >= condition)
		  	if(tmp.getCollectedGoldenCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + " gold coin! +3 secounds");
				tmp.setCollectedGoldenCoinsAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(48,4);
			}
		   i = 6;
		   condition = 1800;
		  if(myGoldCoins >= condition)
		  	if(tmp.getCollectedGoldenCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + " gold coin! +3 secounds");
				tmp.setCollectedGoldenCoinsAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(56,4);
			}
		   
		   
		   
		   // Silver tiers use thresholds from 100 to 3500, the silver flag array and popup second
		   // argument 5, with the same 1, 2, 2, 3, 3, 3, 3 ladder.
		   i = 0;
		   condition = 100;
		  if(mySilverCoins >= condition)
		  	if(tmp.getCollectedSilverCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + "silver coin! +1 secounds");
				tmp.setCollectedSilverCoinsAchievement(i , 1);
				tmp.addBaseTime(1);
				achievementWave.BeginConversation(5,5);
			}
		   i = 1;
		   condition = 320;
		  if(mySilverCoins >= condition)
		  	if(tmp.getCollectedSilverCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + " silver coin! +1 secounds");
				tmp.setCollectedSilverCoinsAchievement(i , 1);
				tmp.addBaseTime(2);
				achievementWave.BeginConversation(12,5);
			}
		   i = 2;
		   condition = 570;
		  if(mySilverCoins >= condition)
		  	if(tmp.getCollectedSilverCoinsAchievement(i) == 0)
		   {     
				Debug.Log("[ACHIEVEMENT] : I have " + condition + "silver coin! +2 secounds");
				tmp.setCollectedSilverCoinsAchievement(i , 1);
				tmp.addBaseTime(2);
				achievementWave.BeginConversation(20,5);
			}
		   i = 3;
		   condition = 950;
		  if(mySilverCoins >= condition)
		  	if(tmp.getCollectedSilverCoinsAchievement(i) == 0)
		   {     
				Debug.Log("[ACHIEVEMENT] : I have " + condition + " silver coin! +2 secounds");
				tmp.setCollectedSilverCoinsAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(31,5);
			}
		   i = 4;
		   condition = 1400;
		  if(mySilverCoins >= condition)
		  	if(tmp.getCollectedSilverCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + " silver coin! +3 secounds");
				tmp.setCollectedSilverCoinsAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(38,5);
			}
		   i = 5;
		   condition = 2200;
		  if(mySilverCoins >= condition)
		  	if(tmp.getCollectedSilverCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + " silver coin! +3 secounds");
				tmp.setCollectedSilverCoinsAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(47,5);
			}
		   i = 6;
		   condition = 3500;
		  if(mySilverCoins >= condition)
		  	if(tmp.getCollectedSilverCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + " silver coin! +3 secounds");
				tmp.setCollectedSilverCoinsAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(55,5);
			}
		   
		   // Bronze tiers use thresholds from 200 to 5500, the bronze flag array and popup second
		   // argument 6.
		   i = 0;
		   condition = 200;
		  if(myBronzeCoins >= condition)
		  	if(tmp.getCollectedBronzeCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + "bronze coin! +1 secounds");
				tmp.setCollectedBronzeCoinsAchievement(i , 1);
				tmp.addBaseTime(1);
				achievementWave.BeginConversation(6,6);
		    }
		    i = 1;
		   condition = 600;
		  if(myBronzeCoins >= condition)
		  	if(tmp.getCollectedBronzeCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + "bronze coin! +1 secounds");
				tmp.setCollectedBronzeCoinsAchievement(i , 1);
				tmp.addBaseTime(2);
				achievementWave.BeginConversation(13,6);
			}
		   i = 2;
		   condition = 1000;
		  if(myBronzeCoins >= condition)
		  	if(tmp.getCollectedBronzeCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + "bronze coin! +2 secounds");
				tmp.setCollectedBronzeCoinsAchievement(i , 1);
				tmp.addBaseTime(2);
				achievementWave.BeginConversation(21,6);
			}
		   i = 3;
		   condition = 1500;
		  if(myBronzeCoins >= condition)
		  	if(tmp.getCollectedBronzeCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + "bronze coin! +2 secounds");
				tmp.setCollectedBronzeCoinsAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(30,6);
			}
		   i = 4;
		   condition = 2200;
		  if(myBronzeCoins >= condition)
		  	if(tmp.getCollectedBronzeCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + "bronze coin! +3 secounds");
				tmp.setCollectedBronzeCoinsAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(37,6);
			}
		   i = 5;
		   condition = 3500;
		  if(myBronzeCoins >= condition)
		  	if(tmp.getCollectedBronzeCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + "bronze coin! +3 secounds");
				tmp.setCollectedBronzeCoinsAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(46,6);
			}
		   i = 6;
		   condition = 5500;
		  if(myBronzeCoins >= condition)
		  	if(tmp.getCollectedBronzeCoinsAchievement(i) == 0)
		   {    
				Debug.Log("[ACHIEVEMENT] : I have " + condition + "bronze coin! +3 secounds");
				tmp.setCollectedBronzeCoinsAchievement(i , 1);
				tmp.addBaseTime(3);
				achievementWave.BeginConversation(54,6);
			}
		  		  
		   break;
		   
		   // Case 1 ignores the flags and adds the bonus of every tier the current count meets.
		   // Each tally therefore adds the sum of its ladder up to the highest tier reached. For
		   // example, 3600 coins passes 400, 2000 and 3500, adding 1 + 2 + 2 = 5.
		   case 1:
		   
		  
		  // Each tally can contribute at most 17, so all four together add at most 68 per call.
		  // Calling with code 1 twice adds twice, because nothing here records that it ran.
		  if(myCoins >= 400)
			tmp.addBaseTime(1);
		  if(myCoins >= 2000)
		  	tmp.addBaseTime(2);
		  if(myCoins >= 3500)
		  	tmp.addBaseTime(2);
		  if(myCoins >= 6000)
		  	tmp.addBaseTime(3);
		  if(myCoins >= 9000)
		  	tmp.addBaseTime(3);
		  if(myCoins >= 14000)
		  	tmp.addBaseTime(3);
		  if(myCoins >= 20000)
		  	tmp.addBaseTime(3);
		  
		  // The gold thresholds and amounts repeat those of case 0, so this grants what the
		  // unlocked gold tiers gave.
		  if(myGoldCoins >= 40 )
		  	tmp.addBaseTime(1);
		  if(myGoldCoins >= 160 )
		  	tmp.addBaseTime(2);
		  if(myGoldCoins >= 280)
		  	tmp.addBaseTime(2);
		  if(myGoldCoins >= 460)
		  	tmp.addBaseTime(3);
		  if(myGoldCoins >= 700 )
		  	tmp.addBaseTime(3);
		  if(myGoldCoins >= 1100)
		  	tmp.addBaseTime(3);
		  if(myGoldCoins >= 1800)
		  	tmp.addBaseTime(3);
		  
		  // The silver thresholds and amounts match case 0: 100 silver adds 1, and 320 adds 1 + 2
		  // = 3.
		  if(mySilverCoins >= 100 )
		  	tmp.addBaseTime(1);
		  if(mySilverCoins >= 320 )
		  	tmp.addBaseTime(2);
		  if(mySilverCoins >= 570)
		  	tmp.addBaseTime(2);
		  if(mySilverCoins >= 950)
		  	tmp.addBaseTime(3);
		  if(mySilverCoins >= 1400 )
		  	tmp.addBaseTime(3);
		  if(mySilverCoins >= 2200)
		  	tmp.addBaseTime(3);
		  if(mySilverCoins >= 3500)
		  	tmp.addBaseTime(3);
		  
		  // The bronze thresholds and amounts match case 0: 1000 bronze adds 1 + 2 + 2 = 5.
		  if(myBronzeCoins >= 200 )
		  	tmp.addBaseTime(1);
		  if(myBronzeCoins >= 600 )
		  	tmp.addBaseTime(2);
		  if(myBronzeCoins >= 1000)
		  	tmp.addBaseTime(2);
		  if(myBronzeCoins >= 1500)
		  	tmp.addBaseTime(3);
		  if(myBronzeCoins >= 2200 )
		  	tmp.addBaseTime(3);
		  if(myBronzeCoins >= 3500)
		  	tmp.addBaseTime(3);
		  if(myBronzeCoins >= 5500)
		  	tmp.addBaseTime(3);
		  
		   break;
		}
		
	}
}
