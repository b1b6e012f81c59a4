/*
 * Builds an endless track ahead of the camera by moving three boards, a pool of obstacles and a
 * pool of pickups forward instead of destroying them. Obstacles are placed by walking actualPoint
 * in rows across the board until CheckLocation finds a gap to the newest placed ones. Pickups
 * follow coinActualPosition in zigzag rows and must avoid every placed obstacle. Each pool has
 * free and in-use lists, and the obstacle lists carry parallel width and depth lists aligned by
 * index.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class TerrainOperator : MonoBehaviour
{
	/// <summary>
	/// Next candidate centre for an obstacle; its z only grows, so ObjectList runs from rearmost to
	/// frontmost.
	/// </summary>
	Vector3 actualPoint = new Vector3(0, 0, 10);
	
	/// <summary>
	/// Pooled objects are parked here, far behind the track, until first placed.
	/// </summary>
	Vector3 spawnPoint = new Vector3(0, 0, - 100);
	
	private float freeX = 4;
	
	private float freeZ = 4;
	
	/// <summary>
	/// In-use obstacles, with their depth and width at the same index; index 0 is the oldest.
	/// </summary>
	UnityScript.Lang.Array ObjectList = new UnityScript.Lang.Array();
	UnityScript.Lang.Array ObjectZ = new UnityScript.Lang.Array();
	UnityScript.Lang.Array ObjectX = new UnityScript.Lang.Array();
	
	UnityScript.Lang.Array BoardList = new UnityScript.Lang.Array();
	private GameObject ActualBoard;
	private Transform cameraObject;
	private Transform lastBoardTransform;
	private float LengthBoard = 17.5f;
	
	public DataBase databaseObject;
	
	private float x;
	private float z;
	private string AccesPath;
	
	private int i;
	private int max = 10;
	private GameObject tempObj;
	private float tempVar;
	
	private int k;
	private int lastCreated;
	
	private UnityScript.Lang.Array freeObjects = new UnityScript.Lang.Array();
	
	private UnityScript.Lang.Array freeObjectsX = new UnityScript.Lang.Array();
	
	private UnityScript.Lang.Array freeObjectsZ = new UnityScript.Lang.Array();
	
	private int currentIndex;
	
	private GameObject currentObject;
	
	private int lengthoflists;
	private Vector3 coinActualPosition = new Vector3(0, 0, 0);
	
	private UnityScript.Lang.Array freeCoins = new UnityScript.Lang.Array();
	private UnityScript.Lang.Array usedCoins = new UnityScript.Lang.Array();
	
	private float freeXCoin = 0.3f;
	private float freeZCoin = 0.3f;
	
	public GameObject coinCurrentObject;
	
	/// <summary>
	/// False during Start, so coroutines never yield and StartCoroutine runs each one to completion
	/// at once; true afterwards, so searches spread over frames.
	/// </summary>
	bool wait;
	
	int maximum;
	
	public virtual void  Start()
	{
		playerTime = (HealthPlayer)GameObject.Find("Player").GetComponent(typeof(HealthPlayer));
		cameraObject = GameObject.Find("Main Camera").transform;
		InstantiateBoards();
		actualPoint = new Vector3(0 - LengthBoard / 2 + 0.5f, 0, 0);
		// 46 random draws from DataBase with one instance each, so obstacle types may repeat.
		CreateObjectList(46, 1);
		((Camera_Trigger)GameObject.Find("Main Camera").GetComponent(typeof(Camera_Trigger))).CreateList();
		// Fills at least one board length ahead of the camera before play; each call finishes
		// synchronously because wait is still false.
		while (cameraObject.position.z > actualPoint.z - 1 * LengthBoard)
		{
			StartCoroutine(MoveObstacle());
		}
		// 3 gold, 6 silver, 9 bronze, 1 chocolate and 1 shield, since the shield count reuses
		// howManyChocolate: 20 pickups.
		SpawnCoins(3, 6, 9, 1);
		while (cameraObject.position.z > coinActualPosition.z - 1 * LengthBoard)
		{
			if (freeCoins.length == 0)
			{
				break;
			}
			StartCoroutine(MoveCoins());
		}
		wait = true;
	}
	
	public virtual void  Update()
	{
		// The gap shrinks with health: a ratio of 1 gives 4, 0.25 gives 4 - 2 x 0.5 = 3, and 0
		// gives 2.
		freeX = 4.0f - 2 * (1 - Mathf.Sqrt(playerTime.health / playerTime.maxHealth));
		freeZ = freeX;
		// Only one branch runs per frame, in this priority order; a board is recycled once the
		// camera is a full length past the rearmost one.
		if (cameraObject.position.z > lastBoardTransform.position.z + 1 * LengthBoard)
		{
			MoveBoard();
		}
		else if (cameraObject.position.z > actualPoint.z - 2 * LengthBoard && canMoveObstacle == true)
		{
			// canMoveObstacle stops a second placement from starting while one is still searching
			// over frames.
			StartCoroutine(MoveObstacle());
		}
		else
		{
			// ObjectList[0] is the rearmost obstacle, so checking it alone finds any obstacle left
			// behind.
			tempObj = ObjectList[0] as GameObject;
			if (cameraObject.position.z > tempObj.transform.position.z + 1 * LengthBoard)
			{
				MoveToReserves();
			}
			else
			{
				if (usedCoins.length > 0)
				{
					tempObj = usedCoins[0] as GameObject;
					if (cameraObject.position.z > tempObj.transform.position.z + 1 * LengthBoard)
					{
						ReturnCoins();
						return;
					}
				}
				if (cameraObject.position.z > coinActualPosition.z - 1 * LengthBoard)
				{
					if (freeCoins.length == 0 || (coinActualPosition.x >= actualPoint.x && coinActualPosition.z >= actualPoint.z - 10))
					{
						return;
					}
					StartCoroutine(MoveCoins());
				}
			}
		}
	}
	//_______________________________________________________COINS_________________________________
	
	//--------------------------------------------------------MOVE COINS-----------------------------
	private bool moveCoinsBusy = false;
	
	private bool moveObjectsBusy = false;
	
	/// <summary>
	/// Steps coinActualPosition until it clears all obstacles, puts a random free pickup there,
	/// then steps once more so the next pickup does not land on it. It gives up without placing if
	/// the point reaches the obstacle frontier, with x at or right of actualPoint and z no more
	/// than 10 behind it.
	/// </summary>
	public virtual System.Collections.IEnumerator MoveCoins()
	{
		while (!CoinCheckLocation())
		{
			CoinNextPoint();
			if (coinActualPosition.x >= actualPoint.x && coinActualPosition.z >= actualPoint.z - 10)
			{
				yield break;
			}
			if (wait)
			{
				yield return typeof(WaitForEndOfFrame);
			}
		}
		if (freeCoins.length != 0)
		{
			randomCoin = Random.Range(0, freeCoins.length);
			coinCurrentObject = (GameObject)freeCoins[randomCoin];
			
			coinCurrentObject.transform.position = coinActualPosition;
			
			usedCoins.Push(freeCoins[randomCoin]);
			freeCoins.RemoveAt(randomCoin);
		}
		CoinNextPoint();
	}
	//----------------------------------------------------RETURN COINS-------------------------------
	public virtual void  ReturnCoins()
	{
		freeCoins.Push(usedCoins[0]);
		usedCoins.RemoveAt(0);
	}
	//---------------------------------------------------CHECK LOCATION------------------------------
	public virtual bool CoinCheckLocation()
	{
		if (ObjectList.length > 10)
		{
			maximum = 15;
		}
		else
		{
			maximum = ObjectList.length;
		}
		// A pickup clashes when both axis distances are under 0.3 plus half the obstacle's size;
		// e.g. a 4-wide obstacle at x 0 clashes with a pickup at x 2, since 2 < 2.3.
		for (i = 0; i < ObjectList.length; i++)
		{
			k = 0;
			tempObj = ObjectList[i] as GameObject;
			tempVar = (float)ObjectX[i];
			if (Mathf.Abs(coinActualPosition.x - tempObj.transform.position.x) < freeXCoin + tempVar / 2)
			{
				k++;
			}
			tempVar = (float)ObjectZ[i];
			if (Mathf.Abs(coinActualPosition.z - tempObj.transform.position.z) < freeZCoin + tempVar / 2)
			{
				k++;
			}
			if (k == 2)
			{
				return false;
			}
		}
		return true;
	}
	//-------------------------------------------------NEXT POINT-------------------------------------
	int coinDirection = 1;
	/// <summary>
	/// Advances the pickup point 1 to 2 sideways and 1.5 to 2.5 forward, never closer than 14 (0.8
	/// board lengths) ahead of the camera. Past plus or minus 7 it starts a new row from a random
	/// side, heading inward, 4 to 5 further on.
	/// </summary>
	public virtual void  CoinNextPoint()
	{
		coinActualPosition.x = coinActualPosition.x + Random.Range(1.0f, 2.0f) * coinDirection;
		coinActualPosition.z = coinActualPosition.z + Random.Range(1.5f, 2.5f);
		if (coinActualPosition.z < cameraObject.position.z + LengthBoard * 0.8f)
		{
			coinActualPosition.z = cameraObject.position.z + LengthBoard * 0.8f;
		}
		if (coinActualPosition.x >= LengthBoard / 2.5f || coinActualPosition.x <= -LengthBoard / 2.5f)
		{
			if (Random.Range(0, 2) == 1)
			{
				coinDirection = - 1;
				coinActualPosition.x = LengthBoard / 2.5f;
			}
			else
			{
				coinDirection = 1;
				coinActualPosition.x = -LengthBoard / 2.5f;
			}
			coinActualPosition.z = coinActualPosition.z + Random.Range(4.0f, 5.0f);
		}
	}
	//--------------------------------------------------SPAWN COINS-----------------------------------
	public virtual void  SpawnCoins(int howManyGold, int howManySilver, int howManyBronze, int howManyChocolate)
	{
		int i = 0;
		for (i = 0; i < howManyGold; i++)
		{
			freeCoins.Push((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Coin/Coin"), spawnPoint, new Quaternion(0, 0, 0, 0)));
		}
		for (i = 0; i < howManySilver; i++)
		{
			freeCoins.Push((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Coin/CoinSilver"), spawnPoint, new Quaternion(0, 0, 0, 0)));
		}
		for (i = 0; i < howManyBronze; i++)
		{
			freeCoins.Push((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Coin/CoinBronze"), spawnPoint, new Quaternion(0, 0, 0, 0)));
		}
		for (i = 0; i < howManyChocolate; i++)
		{
			freeCoins.Push((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Chocolate/Chocolate"), spawnPoint, new Quaternion(0, 0, 0, 0)));
		}
		for (i = 0; i < howManyChocolate; i++)
		{
			freeCoins.Push((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Shield/Shield"), spawnPoint, new Quaternion(0, 0, 0, 0)));
		}
	}
	/// <summary>
	/// Takes a random free obstacle, searches with CheckLocation and NextPoint, then moves it to
	/// actualPoint and into the in-use lists. Its size is loaded into x and z first because both of
	/// those methods read the fields.
	/// </summary>
	public virtual System.Collections.IEnumerator MoveObstacle()
	{
		canMoveObstacle = false;
		currentIndex = Random.Range(0, freeObjects.length);
		x = (float)freeObjectsX[currentIndex];
		// Width and depth leave the free lists now, but the object leaves only after the search;
		// MoveToReserves appends to the ends meanwhile, so currentIndex stays valid.
		freeObjectsX.RemoveAt(currentIndex);
		z = (float)freeObjectsZ[currentIndex];
		freeObjectsZ.RemoveAt(currentIndex);
		currentObject = (GameObject)freeObjects[currentIndex];
		while (CheckLocation() == false)
		{
			NextPoint();
			if (wait)
			{
				yield return typeof(WaitForEndOfFrame);
			}
		}
		freeObjects.RemoveAt(currentIndex);
		currentObject.transform.position = actualPoint;
		ObjectList.Push(currentObject);
		ObjectZ.Push(z);
		ObjectX.Push(x);
		canMoveObstacle = true;
	}
	private HealthPlayer playerTime;
	bool canMoveObstacle = true;
	/// <summary>
	/// Returns the oldest in-use obstacle to the free pool without moving it; it keeps its spot
	/// until MoveObstacle reuses it.
	/// </summary>
	public virtual void  MoveToReserves()
	{
		freeObjects.Push(ObjectList[0]);
		ObjectList.RemoveAt(0);
		freeObjectsZ.Push(ObjectZ[0]);
		ObjectZ.RemoveAt(0);
		freeObjectsX.Push(ObjectX[0]);
		ObjectX.RemoveAt(0);
	}
	public virtual void  CreateObjectList(int howManyObjects, int howManyTimes)
	{
		int i = 0;
		int j = 0;
		for (i = 0; i < howManyObjects; i++)
		{
			for (j = 0; j < howManyTimes; j++)
			{
				// RandomObstacle reports through ReciveNwObject, which sets the AccesPath, x and z
				// read on the next lines.
				databaseObject.RandomObstacle(i);
				freeObjects.Push((GameObject)UnityEngine.Object.Instantiate(Resources.Load(AccesPath), spawnPoint, new Quaternion(0, 0, 0, 0)));
				freeObjectsX.Push(x);
				freeObjectsZ.Push(z);
			}
		}
	}
	//____________________________________________LOCATION______________________________________
	int debugowa = 1;
	/// <summary>
	/// Tests actualPoint against the five most recent obstacles, or fewer if fewer exist, and none
	/// counts as free. A clash needs both axis gaps below half the new size plus the free margin
	/// plus half the old size; e.g. new width 3, old width 5 and freeX 4 need an x gap of at least
	/// 1.5 + 4 + 2.5 = 8.
	/// </summary>
	public virtual bool CheckLocation()
	{
		lengthoflists = ObjectList.length;
		max = 5;
		if (ObjectList.length < max)
		{
			max = ObjectList.length;
		}
		if (ObjectList.length == 0)
		{
			return true;
		}
		for (i = 0; i < max; i++)
		{
			k = 0;
			tempObj = ObjectList[lengthoflists - i - 1] as GameObject;
			tempVar = (float)ObjectX[lengthoflists - i - 1];
			if (Mathf.Abs(actualPoint.x - tempObj.transform.position.x) < x / 2 + freeX + tempVar / 2)
			{
				k++;
			}
			tempVar = (float)ObjectZ[lengthoflists - i - 1];
			if (Mathf.Abs(actualPoint.z - tempObj.transform.position.z) < z / 2 + freeZ + tempVar / 2)
			{
				k++;
			}
			if (k == 2)
			{
				return false;
			}
		}
		return true;
	}
	//________________________________________NEXT POINT_______________________________________________
	int randomCoin;
	/// <summary>
	/// Moves actualPoint 2 to 4 right. With a half board of 8.75, a narrow obstacle left of -8.75 +
	/// freeX + x/1.5 snaps to that margin. A point near the right edge is pulled to 8.75 minus up
	/// to x/3, and one at or past 8.75 starts a new row 2 to 3 further ahead.
	/// </summary>
	public virtual void  NextPoint()
	{
		actualPoint.x = actualPoint.x + Random.Range(2.0f, 4.0f);
		if (actualPoint.x < - LengthBoard / 2 + freeX + x / 1.5f && x < 10)
		{
			actualPoint.x = - LengthBoard / 2 + freeX + x / 1.5f;
		}
		else if (actualPoint.x >= LengthBoard / 2 - freeX - x / 2)
		{
			if (actualPoint.x >= LengthBoard / 2 - x / 1.5f)
			{
				if (actualPoint.x >= LengthBoard / 2)
				{
					// One draw in three puts a narrow obstacle at the left margin; otherwise it
					// starts up to x/3 inside the left edge.
					if (Random.Range(0, 3) == 0 && x < 10)
					{
						actualPoint.x = - LengthBoard / 2 + freeX + x / 1.5f;
					}
					else
					{
						actualPoint.x = - LengthBoard / 2 + Random.Range(0, x / 3);
					}
					actualPoint.z = actualPoint.z + Random.Range(2.0f, 3.0f);
					return;
				}
				actualPoint.x = LengthBoard / 2;
			}
			actualPoint.x = LengthBoard / 2 - Random.Range(0, x / 3);
		}
	}
	//---------------------------------------RECIVE NEW OBJECT------------------------------------------
	public virtual void  ReciveNwObject(string sciezka, float poz_x, float poz_z)
	{
		AccesPath = sciezka;
		x = poz_x;
		z = poz_z;
	}
	//_________________________________________BOARDS___________________________________________
	//-------------------------------------------------------MOVE BOAR-----------------------------
	public virtual void  MoveBoard()
	{
		Vector3 boardPosition = lastBoardTransform.position;
		// Three boards cover three lengths, so the rearmost jumps 52.5 ahead, e.g. from z 0 to
		// 52.5 while the others sit at 17.5 and 35. The queue rotation then makes the next
		// rearmost board current.
		boardPosition.z = lastBoardTransform.position.z + 3 * LengthBoard;
		lastBoardTransform.position = boardPosition;
		BoardList.Push(ActualBoard);
		ActualBoard = BoardList.Shift() as GameObject;
		lastBoardTransform = ActualBoard.transform;
	}
	//--------------------------------------INSTANTIATE BOARDS-------------------------------
	public virtual void  InstantiateBoards()
	{
		// The starting boards sit at z 0, 17.5 and 35; ActualBoard is the rearmost, and the other
		// two wait in BoardList in order.
		ActualBoard = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Board/BigBoard"), new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 0));
		lastBoardTransform = ActualBoard.transform;
		BoardList.Push((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Board/BigBoard"), new Vector3(0, 0, ActualBoard.transform.position.z + LengthBoard), new Quaternion(0, 0, 0, 0)));
		BoardList.Push((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Board/BigBoard"), new Vector3(0, 0, ActualBoard.transform.position.z + LengthBoard * 2), new Quaternion(0, 0, 0, 0)));
	}
}
