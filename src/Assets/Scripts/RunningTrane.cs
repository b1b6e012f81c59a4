/*
 * Slides this object along x every frame, faster as the player's health ratio falls, and wraps it
 * between -20 and 20.
 */
using UnityEngine;

[System.Serializable]
public class RunningTrane : MonoBehaviour
{
	 
	private Transform myTransform;
	
	private HealthPlayer playerTime;
	
	private float incrementor = 1.0f;
	
	public float diff;
	
	public float direction = 1.0f;
	
	public virtual void  Start()
	{
		playerTime = (HealthPlayer)GameObject.Find("Player").GetComponent(typeof(HealthPlayer));
		myTransform = transform;
	}
	
	public virtual void  Update()
	{
		// At full health this is 5 - 4 x sqrt(1.01), about 0.98, plus diff; at zero health the
		// added 0.01 gives a root of 0.1, so 4.6 plus diff.
		incrementor = 5.0f - 4.0f * Mathf.Sqrt(playerTime.health / playerTime.maxHealth + 0.01f) + diff;
		if (3 * Time.deltaTime * incrementor * direction <= 100)
		{
			Vector3 position = myTransform.position;
			position.x = myTransform.position.x + 3 * Time.deltaTime * incrementor * direction;
			myTransform.position = position;
			if (myTransform.position.x > 20)
			{
				position = myTransform.position;
				position.x = - 20;
				myTransform.position = position;
			}
			if (myTransform.position.x < - 20)
			{
				position = myTransform.position;
				position.x = 20;
				myTransform.position = position;
			}
		}
	}
}
