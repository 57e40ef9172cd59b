/*
 * Spawns the prefab at one of four points whenever the accumulated time passes interval, and
 * destroys each copy after LifeSpan seconds.
 */
using UnityEngine;
using System.Collections;

public class MulPosSpawner : MonoBehaviour {
	
	public float interval;
	public GameObject  prefab;
	
	public float LifeSpan;
	
	private float timer = 0f;
	
	
	
	public Transform location1;
	public Transform location2;
	public Transform location3;
	public Transform location4;
	
	
	void FixedUpdate () {
		
		
		// Inside FixedUpdate, deltaTime returns the fixed physics step.
		timer = timer + Time.deltaTime;
		
		
		if (timer > interval)
		{
			Spawn1();
		}
		
	}
	
	public void Spawn1()
	{
		
		// Range(1,7) returns 1 to 6, and rolls of 5 or 6 return without spawning; the timer is
		// already reset by then, so those intervals pass with nothing spawned.
		int myRandomNumber = Random.Range(1,7);
		
		
		timer = 0;
		
		
		Transform chosenlocation;
		
		if ( myRandomNumber == 1 )
		{	
			
			chosenlocation = location1;
			
		}
		else if (myRandomNumber == 2) 
		{
			
			chosenlocation = location2;
		}
		
		else if (myRandomNumber == 3) 
		{
			
			
			chosenlocation = location3;
		}
		
		else if (myRandomNumber == 4) 
		{
			
			chosenlocation = location4;
			
		}
		
		else 
		{
			
			
			return;
		}
		
		GameObject thingToMake = Instantiate (prefab, chosenlocation.position, chosenlocation.rotation ) as GameObject;
		Destroy (thingToMake, LifeSpan);
		
		
		StartCoroutine(WaitOneSecond());
		
	}
	
	IEnumerator WaitOneSecond() {
		
		yield return new WaitForSeconds(1);
		
		
		
	}
}
