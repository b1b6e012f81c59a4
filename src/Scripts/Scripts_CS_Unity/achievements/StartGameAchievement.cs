/*
 * Handles game-start achievements for an Achievements observable and registers itself with that
 * observable when constructed. Code 0 checks seven thresholds (1, 10, 20, 30, 40, 50 and 60
 * starts); each one that is reached and not yet flagged gets its flag set, adds base time and
 * shows a pop-up. Code 1 adds back the base time of every reached threshold, without flags or
 * pop-ups, so the same total can be rebuilt. Any other code changes nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class StartGameAchievement : Observer {
	
	//***PRIVATE VARIABLES
	private Observable myObservable;
	private startGameAchievement gameStarted;
	private popUpCreator achievementWave;
	private Achievements tmp;
	
	private int myGameStarted;
	private int i;
	private int result;

	//***CONSTRUCTOR
	public StartGameAchievement(Observable myObservable){
		this.myObservable = myObservable;
		this.myObservable.setObserver(this);
		// The cast gives access to the Achievements-specific getters and setters used in
		// observerUpdate.
		tmp = myObservable as Achievements;
		
		// Expects a GameObject named Controller carrying a popUpCreator to exist when the observer
		// is built.
		achievementWave =GameObject.Find("Controller").GetComponent(typeof(popUpCreator)) as popUpCreator;
	}
	
	//***MANDATORY FUNCTION
	public virtual  void observerUpdate(Observable myObservable, int variable){
		if(tmp != null)
			myGameStarted = tmp.getGameStarted();
		
		switch (variable){
				// condition A
			case (0):
				// i is the flag slot and result is the required start count; for example, with 12
				// starts and slot 1 unset, slot 1 is set, 2 seconds are added and pop-up 10 is
				// shown.
				i=0;
				result = 1;
				if( myGameStarted>= result && tmp.getGameStartAchievement(i)==0){
					Debug.Log( "[ACHIEVEMENT] : booted"+result+" time! +1 second");
					tmp.setGameStartAchievement(i,1);
					tmp.addBaseTime(1);
					achievementWave.BeginConversation(1,1);
				}
				i=1;
				result = 10;
				if( myGameStarted>=result && tmp.getGameStartAchievement(i)==0){
					Debug.Log( "[ACHIEVEMENT] : booted"+result+" time! +1 second");
					tmp.setGameStartAchievement(i,1);
					tmp.addBaseTime(2);
					achievementWave.BeginConversation(10,1);
				}
				i=2;
				result = 20;
				if( myGameStarted>=result && tmp.getGameStartAchievement(i)==0){
					Debug.Log( "[ACHIEVEMENT] : booted"+result+" time! +2 second");
					tmp.setGameStartAchievement(i,1);
					tmp.addBaseTime(2);
					achievementWave.BeginConversation(22,1);
				}
				i=3;
				result = 30;
				if( myGameStarted>=result && tmp.getGameStartAchievement(i)==0){
					Debug.Log( "[ACHIEVEMENT] : booted"+result+" time! +2 second");
					tmp.setGameStartAchievement(i,1);
					tmp.addBaseTime(3);
					achievementWave.BeginConversation(25,1);
				}
				i=4;
				result = 40;
				if( myGameStarted>=result && tmp.getGameStartAchievement(i)==0){
					Debug.Log( "[ACHIEVEMENT] : booted"+result+" time! 3+ second");
					tmp.setGameStartAchievement(i,1);
					tmp.addBaseTime(3);
					achievementWave.BeginConversation(40,1);
				}
				i=5;
				result = 50;
				if( myGameStarted>=result && tmp.getGameStartAchievement(i)==0){
					Debug.Log( "[ACHIEVEMENT] : booted"+result+" time! +3 second");
					tmp.setGameStartAchievement(i,1);
					tmp.addBaseTime(3);
					achievementWave.BeginConversation(41,1);
				}
				i=6;
				result = 60;
				if( myGameStarted>=result && tmp.getGameStartAchievement(i)==0){
					Debug.Log( "[ACHIEVEMENT] : booted"+result+" time! +3 second");
					tmp.setGameStartAchievement(i,1);
					tmp.addBaseTime(3);
					achievementWave.BeginConversation(49,1);
				}
				
				break;
				
				
				
				// recover (initialization)
			case (1):
				// With 60 or more starts, this adds 1+2+2+3+3+3+3 = 17 in total, the same amounts
				// that case 0 grants.
				i=0;
				result = 1;
				if( myGameStarted>=result)
					tmp.addBaseTime(1);
				i=1;
				result = 10;
				if( myGameStarted>=result)
					tmp.addBaseTime(2);
				i=2;
				result = 20;
				if( myGameStarted>=result)
					tmp.addBaseTime(2);
				i=3;
				result = 30;
				if( myGameStarted>=result)
					tmp.addBaseTime(3);
				i=4;
				result = 40;
				if( myGameStarted>=result)
					tmp.addBaseTime(3);
				i=5;
				result = 50;
				if( myGameStarted>=result)
					tmp.addBaseTime(3);
				i=6;
				result = 60;
				if( myGameStarted>=result)
					tmp.addBaseTime(3);
				
				break;

			}
	}
}
