/*
 * init fills health to max. Each frame health drains by deltaTime / 100, addHealth refills it up
 * to maxHealth, and ended makes the end-of-level coroutine start only once.
 */
using UnityEngine;
using System;

// The player's time, in healtFromTime's scale (seconds / 100); the level ends when it runs out.
[Serializable]
public class HealthPlayer : MonoBehaviour {
	
	public float health;
	public float maxHealth;
	private bool ended;
	
	public virtual void init(float max){
		maxHealth = max;
		health = max;
	}
	
	public virtual void addHealth(int seconds){
		// Three seconds add 0.03, which equals three seconds of drain.
		health = Mathf.Min(health + seconds / 100f, maxHealth);
	}
	
	public virtual void Update(){
		health = Mathf.Max(health - Time.deltaTime / 100f, 0);
		if (health == 0 && !ended){
			ended = true;
			GameController gameController = GameObject.Find("GameController").GetComponent(typeof(GameController)) as GameController;
			gameController.StartCoroutine(gameController.EndLevel());
		}
	}
}
