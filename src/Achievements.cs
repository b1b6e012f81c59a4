/*
 * Holds a 0/1 flag for each threshold of eight achievement kinds and passes an integer code to the
 * observers registered through setObserver. Observers such as ChocolateAchievement register
 * themselves when built. They read live totals through the getters, which forward to the
 * Controller_script given to the constructor, and they set flags and add base time through the
 * setters and addBaseTime. Code 0 (allAchievementsDone) makes them unlock newly reached
 * thresholds, and code 1 (countAchievementTime) makes them add the seconds of every threshold
 * reached. countAchievementsDone and clear reach all eight flag arrays through allKinds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class Achievements : Observable {
	
	private Controller_script controller;
	private List<Observer> observers = new List<Observer>();
	
	// a flag (0/1) for each threshold of each kind
	private int[] collectedCoins = new int[Enum.GetValues(typeof(coinsAchievement)).Length];
	private int[] collectedGoldenCoins = new int[Enum.GetValues(typeof(goldCoinsAchievement)).Length];
	private int[] collectedSilverCoins = new int[Enum.GetValues(typeof(silverCoinsAchievement)).Length];
	private int[] collectedBronzeCoins = new int[Enum.GetValues(typeof(bronzeCoinsAchievement)).Length];
	private int[] meters = new int[Enum.GetValues(typeof(metersAchievement)).Length];
	private int[] collectedChocolate = new int[Enum.GetValues(typeof(chocolateAchievement)).Length];
	private int[] collectedShield = new int[Enum.GetValues(typeof(shieldAchievement)).Length];
	private int[] gameStart = new int[Enum.GetValues(typeof(startGameAchievement)).Length];
	/// <summary>
	/// Holds references to the eight flag arrays themselves and is built in the constructor,
	/// because a field initializer cannot read instance fields; so writes through the setters show
	/// in countAchievementsDone, and clear resets the fields.
	/// </summary>
	private int[][] allKinds;
	
	public Achievements(Controller_script controller) {
		this.controller = controller;
		allKinds = new int[][] { collectedCoins, collectedGoldenCoins, collectedSilverCoins, collectedBronzeCoins, meters, collectedChocolate, collectedShield, gameStart };
	}
	
	public virtual void setObserver (Observer myObserver) {
		observers.Add(myObserver);
	}
	
	/// <summary>
	/// Observers run in the order they registered, and each gets the same code.
	/// </summary>
	public virtual void notifyObservers (int variable) {
		foreach (Observer observer in observers)
			observer.observerUpdate(this, variable);
	}
	
	public virtual int getCoins () { return controller.getCoins(); }
	public virtual int getGoldCoins () { return controller.getGoldCoins(); }
	public virtual int getSilverCoins () { return controller.getSilverCoins(); }
	public virtual int getBronzeCoins () { return controller.getBronzeCoins(); }
	public virtual int getMeters () { return controller.getMeters(); }
	public virtual int getGameStarted () { return controller.getGameStarted(); }
	public virtual int getChocolate () { return controller.getChocolate(); }
	public virtual int getShield () { return controller.getShield(); }
	
	/// <summary>
	/// i is an enum member's position, 0 to 6; any other value throws IndexOutOfRangeException.
	/// </summary>
	public virtual int getCollectedCoinsAchievement (int i) { return collectedCoins[i]; }
	public virtual void setCollectedCoinsAchievement (int i, int value) { collectedCoins[i] = value; }
	public virtual int getCollectedGoldenCoinsAchievement (int i) { return collectedGoldenCoins[i]; }
	public virtual void setCollectedGoldenCoinsAchievement (int i, int value) { collectedGoldenCoins[i] = value; }
	public virtual int getCollectedSilverCoinsAchievement (int i) { return collectedSilverCoins[i]; }
	public virtual void setCollectedSilverCoinsAchievement (int i, int value) { collectedSilverCoins[i] = value; }
	public virtual int getCollectedBronzeCoinsAchievement (int i) { return collectedBronzeCoins[i]; }
	public virtual void setCollectedBronzeCoinsAchievement (int i, int value) { collectedBronzeCoins[i] = value; }
	public virtual int getMetersAchievement (int i) { return meters[i]; }
	public virtual void setMetersAchievement (int i, int value) { meters[i] = value; }
	public virtual int getCollectedChocolateAchievement (int i) { return collectedChocolate[i]; }
	public virtual void setCollectedChocolateAchievement (int i, int value) { collectedChocolate[i] = value; }
	public virtual int getCollectedShieldAchievement (int i) { return collectedShield[i]; }
	public virtual void setCollectedShieldAchievement (int i, int value) { collectedShield[i] = value; }
	public virtual int getGameStartAchievement (int i) { return gameStart[i]; }
	public virtual void setGameStartAchievement (int i, int value) { gameStart[i] = value; }
	
	public virtual void addBaseTime (int howMany) {
		controller.increseBaseTime(howMany);
	}
	
	// the observers add the seconds of what was reached
	public virtual void countAchievementTime () {
		notifyObservers(1);
	}
	
	// the observers unlock what is due
	public virtual void allAchievementsDone () {
		notifyObservers(0);
	}
	
	/// <summary>
	/// Only flags equal to exactly 1 count: with chocolate30, chocolate70 and meters200 set this
	/// returns 3, and it returns at most 56 (eight kinds of seven).
	/// </summary>
	public virtual int countAchievementsDone () {
		int done = 0;
		foreach (int[] kind in allKinds)
			foreach (int flag in kind)
				if (flag == 1)
					done++;
		return done;
	}
	
	/// <summary>
	/// Zeroes the arrays in place, so allKinds keeps pointing at the live fields.
	/// </summary>
	public virtual void clear () {
		foreach (int[] kind in allKinds)
			Array.Clear(kind, 0, kind.Length);
	}
}
