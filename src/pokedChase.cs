/*
 * Starts chasing when the leader comes within pokeRange and stops once it is beyond chaseRange,
 * walking toward it at speed each physics step in between.
 */
using UnityEngine;

public class pokedChase : MonoBehaviour 
{
	public Transform leader;
	public bool poked;
	
	public float chaseRange;
	public float pokeRange;
	
	public float speed;
	
	private float range;

	private Animator anime;
	
	void Awake()
	{
		anime = gameObject.GetComponent<Animator> ();
	}
	
	
	void FixedUpdate ()
	{
		range = Vector3.Distance (gameObject.transform.position, leader.position);

		// Since only leaving chaseRange clears poked, a chaseRange larger than pokeRange keeps the
		// chase going past the starting distance.
		if(range < pokeRange)
		{
			poked = true;
			anime.SetBool("Running", true);
		}
		
		if(poked == true)
		{
			Chase();
		}
	}
	
	void Chase()
	{
		if(range <= chaseRange)
		{
			gameObject.transform.LookAt(leader);
			gameObject.transform.Translate(speed * Vector3.forward * Time.deltaTime);
			
		}
		
		else if(range > chaseRange)
		{
			poked = false;
			anime.SetBool("Running", false);
		}
	}
}
