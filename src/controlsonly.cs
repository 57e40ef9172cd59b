/*
 * Side-scrolling player controller on a 2D rigidbody. Each physics step picks the animator state
 * from grounded and crouch, jumps on Space, moves horizontally only between x 0 and 15, crouches
 * on S by disabling the box collider, and fires the prefab on E. Coroutines end the crouch and the
 * firing cooldown. Touching a background-tagged collider restores grounded, and touching an
 * enemy-tagged one destroys the player.
 */
using UnityEngine;
using System.Collections;

public class controlsonly : MonoBehaviour {










	public bool grounded;

	public float maxspeed;
	public float jumpspeed;


	public Animator anime;

	private bool crouch;

	
	private float move;



	public GameObject prefab;
	private Transform location;
	public bool firing;
	GameObject thingToMake;

	// Use this for initialization
	void Start () {

		anime = GetComponent<Animator> ();

	}
	
	// Update is called once per frame
	void Update () {

	
	
	}



	void FixedUpdate(){






		if (grounded == false) 
		{
			
			// The state is 3 while airborne and 1 when grounded and upright; S sets 2.
			anime.SetInteger("runcrouchjump",3);
			
		} 




		if (grounded == true && crouch == false) 
		{
			
			anime.SetInteger("runcrouchjump",1);

		}

		BoxCollider2D box =gameObject.GetComponent<BoxCollider2D>();




		if (Input.GetKey(KeyCode.Space) && grounded == true && crouch == false) 
			
		{
		
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x,jumpspeed);
			// grounded is cleared here and set again only by a background collision, which allows
			// one jump per landing.
			grounded = false;
		} 
		




		if (gameObject.transform.position.x > 0 && gameObject.transform.position.x < 15) {
			move = Input.GetAxis ("Horizontal");
			
			rigidbody2D.velocity = new Vector2 (move * maxspeed, rigidbody2D.velocity.y);

		} else if (gameObject.transform.position.x < 0.1f) {

			// Outside the strip the body is put back at 0.2 or 14.8; move is read, but no velocity
			// is set that step.
			Vector2 v = rigidbody2D.transform.position;
			v.x = 0.2f;
			rigidbody2D.transform.position = v;


			move = Input.GetAxis ("Horizontal");
					} else if (gameObject.transform.position.x > 15f) {
						
						
						Vector2 v = rigidbody2D.transform.position;
						v.x = 14.8f;
						rigidbody2D.transform.position = v;
						
						
						move = Input.GetAxis ("Horizontal");
		}



		if (Input.GetKey (KeyCode.S) && grounded == true && box.enabled == true) 
				
		{
			
			box.enabled = false;
			anime.SetInteger("runcrouchjump",2);
			crouch = true;

			// timer restores animator state 1 after 0.3 s, then re-enables the collider and clears
			// crouch after 0.4 s more.
			StartCoroutine(timer());	
		} 


		if (Input.GetKey(KeyCode.E) && firing != true ) {

			firing = true;
			location = gameObject.transform;
			thingToMake = Instantiate (prefab, location.position, location.rotation) as GameObject;
			thingToMake.rigidbody2D.AddForce(new Vector2(1,0));

			// firing stays true for two seconds, which limits shots to one per two seconds.
			StartCoroutine(timerfire());
		
		}






	}

	
	IEnumerator timer() {
		
		yield return new WaitForSeconds(.3f);
		BoxCollider2D box =gameObject.GetComponent<BoxCollider2D>();
		
		anime.SetInteger("runcrouchjump",1);
		yield return new WaitForSeconds(.4f);
		
		box.enabled = true;
		crouch = false;




		
	}

	IEnumerator timerfire() {

		yield return new WaitForSeconds(2);

		firing = false;

	}


	void OnCollisionEnter2D(Collision2D col){

		if (col.gameObject.tag == "enemy") {


						Destroy (gameObject);
				} else if (col.gameObject.tag == "background") {

						grounded = true;
				}



	}





}
