using UnityEngine;

public class pokedChase1 : MonoBehaviour 
{
	public Transform leader;
	public bool poked;
	
	public float speed;
	
	private float range;
	
	private Animator anime;
	
	void Awake()
	{
		anime = gameObject.GetComponent<Animator> ();
	}

	void OnTriggerStay(Collider c)

	{
		if(!audio.isPlaying)
		{
			gameObject.audio.Play();
		}
		
		// Only a "Ranger" collider sets poked, but any collider in the trigger starts the sound,
		// the animation and a chase step; while poked, FixedUpdate takes that step.
		if(c.CompareTag("Ranger"))
		{
			poked = true;
		}
		
		anime.SetBool("Running", true);
		if(poked == false)
		{
			Chase();
		}
	}


	void OnTriggerExit(Collider c)
	{
		if(c.CompareTag("Ranger"))
		{
			poked = false;
		}
		
		// Running is turned off whenever any collider leaves, even if it is not the Ranger.
		anime.SetBool("Running", false);
	}
	
	
	
	void FixedUpdate ()
	{
		
		if(poked == true)
		{
			Chase();
		}
	}
	
	void Chase()
	{
		gameObject.transform.LookAt(leader);
		gameObject.transform.Translate(speed * Vector3.forward * Time.deltaTime);

	}
}
