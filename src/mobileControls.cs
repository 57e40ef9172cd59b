/*
 * Drives a rigidbody from device tilt each physics step: acceleration x sets forward speed and the
 * Running flag, and acceleration z turns the object about world up.
 */
using UnityEngine;

[RequireComponent (typeof (Animator))]

public class mobileControls : MonoBehaviour
{
	private	float move;
	private Transform rootation;
	private float move2;
	public float angle;

	public int maxspeed;


	private Animator anime;
	

	
	void Awake()
	{
		anime = gameObject.GetComponent<Animator> ();
	}
	
	
	void FixedUpdate()
	{
		move = Input.acceleration.x;
		
		// Only a positive tilt sets velocity; at zero or negative tilt the previous velocity
		// stays.
		if (move > 0) 
		{
			rigidbody.velocity = transform.forward * move * maxspeed;
		}
		
		if(move > 0.2)
		{
			anime.SetBool("Running", true);
		}

		else
		{
			anime.SetBool("Running", false);
		}
		
		move2 = Input.acceleration.z;

		transform.Rotate(Vector3.up * angle * move2,Space.World);
	
	}
	

	
}
