/*
 * Runs one play session. At Start it finds or spawns the persistent Controller, reads its saved
 * bests and health value, places the record line, fills the best-result displays, and then counts
 * a game start. During play, addMeters and addCoins update the local totals and the global totals
 * on the Controller, grant health and bonus pop-ups at thresholds, and refresh the live and best
 * displays. cashResults stores the player's z on the Controller and notifies achievements with
 * code 0. EndLevel clears the pop-ups, cashes the results, waits a few frames and loads scene 0.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class GameController : MonoBehaviour {
	
	// gameplay items
	private GameObject player;
	private float maxHealth = 1;
	private HealthPlayer health;
	private GameObject flashlight;
	
	// TIMER
	private		int waitframe = 10;
	
	// controller variables
	private Controller_script mainController;

	
	//controller speed
	private CharacterDriver driver;
	
	// Meters
	private int	actualResultMeters; 
	
	//Coins
	private int actualResultCoins; 
	
	// LastBestResult
	private int lastBestResultMeters; 
	private int lastBestResultCoins; 
	
	//GUI
	private NumbersCTRLonGUI guiActualMeters;
	private NumbersCTRLonGUI guiActualMetersAchi;
	private NumbersCTRLonGUI guiActualCoins;
	private NumbersCTRLonGUI guiActualCoinsAchi;
	private int counterMeter;
	
	//achievements calling
	private popUpCreator achievementWave;
	
	//bonus calling
	private	popUpBonusCreator bonusWave;
	private int nextBonusCoins = 50;
	
	
	public virtual void Start(){
		Application.targetFrameRate = 60;
		
		//Find the controller
		if (GameObject.Find("Controller") != null)
			mainController = GameObject.Find("Controller").GetComponent(typeof(Controller_script)) as Controller_script;
		
		// if it's null, spawn another one
		else{
			// When no Controller is in the scene, the prefab is spawned and renamed so that the
			// Find calls by name that follow succeed.
			GameObject newController = Instantiate(Resources.Load("Controller_Prefab")) as GameObject;
			newController.name = "Controller";
			mainController = GameObject.Find("Controller").GetComponent(typeof(Controller_script)) as Controller_script;
			}
		
		
		// CREATE POP-UP WAVE
		bonusWave = GameObject.Find("Controller").GetComponent(typeof(popUpBonusCreator)) as popUpBonusCreator;
		achievementWave = GameObject.Find("Controller").GetComponent(typeof(popUpCreator)) as popUpCreator;
		
		
		
		// Find the player
		player = GameObject.Find("Player");
		health =  GameObject.Find("Player").GetComponent(typeof(HealthPlayer)) as HealthPlayer;
		// initHealth must run before health.init, so that maxHealth holds the Controller's value
		// and not the default of 1.
		initHealth();
		health.init(maxHealth);
		
		//Find the driver
		driver = GameObject.Find("Player").GetComponent(typeof(CharacterDriver)) as CharacterDriver;
		
		//Load the Results
		lastBestResultMeters = mainController.bestResultMeters;
		lastBestResultCoins = mainController.bestResultCoins;
		
		//Find Prefab Results
		guiActualMeters = GameObject.Find("Meters").GetComponent(typeof(NumbersCTRLonGUI)) as NumbersCTRLonGUI;
		guiActualMetersAchi = GameObject.Find("MetersAchi").GetComponent(typeof(NumbersCTRLonGUI)) as NumbersCTRLonGUI;
		guiActualCoins =GameObject.Find("Coins").GetComponent(typeof(NumbersCTRLonGUI)) as NumbersCTRLonGUI 
				;
		guiActualCoinsAchi =  GameObject.Find("CoinsAchi").GetComponent(typeof(NumbersCTRLonGUI)) as NumbersCTRLonGUI;
		
		
		//CHAMPIONS LINE SETTINGS CREATION ---
		if ( lastBestResultMeters > 0){
			Vector3 recordLinePosition = GameObject.Find("RecordLinePref").transform.position;
			recordLinePosition.z = mainController.bestPositionZ;
			GameObject.Find("RecordLinePref").transform.position = recordLinePosition;
		}else{
			Vector3 recordLinePosition = GameObject.Find("RecordLinePref").transform.position;
			recordLinePosition.z = -15;
			GameObject.Find("RecordLinePref").transform.position = recordLinePosition;
		}
		
		//Result in the canvas setting
		guiActualCoinsAchi.updatePoints(lastBestResultCoins);
		guiActualMetersAchi.updatePoints(lastBestResultMeters);
		
		StartGame();
	}
	
	public virtual void StartGame(){
		mainController.gameStarterCounter += 1;
	}
	
	// whole seconds of play, for the statistics
	private float playTime;
	/// <summary>
	/// Adds up frame time and counts one whole second at a time; for example, 0.98 + 0.04 = 1.02
	/// counts 1 second and carries 0.02.
	/// </summary>
	public virtual void Update(){
		playTime += Time.deltaTime;
		if (playTime >= 1){
			playTime -= 1;
			mainController.globalSpendedTime += 1;
		}
	}
	
	// GAMEPLAY
	
	//*** END LEVEL FUNCTION ***
	//**************************
	public virtual IEnumerator EndLevel(){
		achievementWave.clearList();
		bonusWave.clearList();
		
		cashResults();
		
		
		// Waits waitframe end-of-frame ticks (10 by default) before loading scene 0.
		for(int frame = 0; frame < waitframe; frame++ ) {
        	yield return new WaitForEndOfFrame();
		}
		
		Application.LoadLevel(0);
	}
	
	//*** COINS IN GAME ***
	//*********************
	public virtual void addCoins(int howMany){
		actualResultCoins = actualResultCoins + howMany;
		
		mainController.globalCoins = mainController.globalCoins + howMany;
			
		//COINS CONTROL - LAST RESULT - LIVE RESULT - BEST RESULT
		mainController.actualResultCoins = actualResultCoins;

		// A bonus comes every 50 coins: with 48 coins, adding 5 gives 53 >= 50, so the threshold
		// moves to 100 and health rises by 3. One call crosses at most one threshold.
		if(actualResultCoins >= nextBonusCoins){
			nextBonusCoins += 50;
			bonusWave.BeginConversation(2);
			health.addHealth(3);
			cashResults();
		}
		
		// The coin type is read from the amount: 5, 3 and 1 count as gold, silver and bronze; any
		// other amount is only logged.
		switch (howMany) {
		//gold coins
		case (5):
			mainController.goldCoins = mainController.goldCoins + 1;
			break;
			//silver coins
		case (3):
			mainController.silverCoins = mainController.silverCoins + 1;
			break;
			//bronze coins
		case (1):
			mainController.bronzeCoins = mainController.bronzeCoins + 1;
			break;
			
		default:
			Debug.Log("Added Coins");
			break;
		}
		
		guiActualCoins.updatePoints(actualResultCoins);
		// The Achi display shows the larger of the live count and the stored best.
		if (actualResultCoins < lastBestResultCoins)
			guiActualCoinsAchi.updatePoints(lastBestResultCoins);
		else
			guiActualCoinsAchi.updatePoints(actualResultCoins);
	}
	
	
	
	//*** METERS FLIGHT ***
	//*********************
	
	public virtual void addMeters(){
		actualResultMeters+=1;
			
		//COINS CONTROL
		mainController.actualResultMeters = actualResultMeters;
		mainController.globalMeters+=1;
		
		// Every 50 meters gives a bonus pop-up and +3 health; every second such milestone (100,
		// 200, ...) also raises the driver's speed.
		if (actualResultMeters%50 == 0){
			bonusWave.BeginConversation(1);
			counterMeter+=1;
			health.addHealth(3);
			if (counterMeter == 2){
				counterMeter = 0;
				driver.increseSpeed();
			}
		}
		
		// Results are cashed on every meter, so achievements are checked each time the distance
		// grows.
		cashResults();
		
		
		guiActualMeters.updatePoints(actualResultMeters);
		if (actualResultMeters < lastBestResultMeters )
			guiActualMetersAchi.updatePoints(lastBestResultMeters);
		else
			guiActualMetersAchi.updatePoints(actualResultMeters);
	}
	
	
	
	public virtual void cashResults(){
		mainController.actualPositionZ = player.transform.position.z;
		mainController.achievements.notifyObservers(0);
	}
	
	public virtual void initHealth(){
		maxHealth = mainController.healtFromTime();
	}
}
