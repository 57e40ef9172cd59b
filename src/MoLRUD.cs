/*
 * Touch and tilt controller for the runner. Each physics step classifies a finished swipe of the
 * first touch: up fires a thunder burst, down peeks through the second camera point, and left uses
 * a potion. Tilt then drives speed from acceleration.x and turning from acceleration.z. Counts are
 * read from and saved to PlayerPrefs as LRUDControls does, but enemy hits remove a fixed 0.01 of
 * bar width. Death, a win or a pause freezes time and shows an in-scene menu instead of changing
 * scene.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof (Animator))]
public class MoLRUD : MonoBehaviour {
	public Texture pausbutton;
	
	public GUIText coins;
	public GUIText hptxt;
	public GUIText thundertxt;

	public GameObject HPbar;
	
	public Camera thecamera;
	
	public Transform rootation1;
	public Transform rootation2;

	public int coinCounter;
	public int hptext;
	public int thundertext;
	
	public  float angle;
	private Animator anime;
	private float move;
	private float move2;
	public float death;
	private int health = 10;
	private int healthmax = 10;

	private Vector2 currentSwipe;
	private Vector2 secondPressPos;
	/// <summary>
	/// These are the start and end points of the current touch; their difference, normalized, gives
	/// the swipe direction.
	/// </summary>
	private Vector2 firstPressPos;
	
	public  int maxspeed;
	private int speed = 1;
	public  bool shooting;
	public  bool died;
	public  bool won;
	public  bool paused;
	
	
	/// <summary>
	/// Shared ratios to the 744x465 layout, used by every OnGUI rect.
	/// </summary>
	private static float widthR;
	private static float heightR;
	
	
	void Awake() {
		

		
		Time.timeScale = 1;
		
		anime = gameObject.GetComponent<Animator>();
		
		hptext = PlayerPrefs.GetInt("Hp");
		thundertext = PlayerPrefs.GetInt("Thunder");
		coinCounter = PlayerPrefs.GetInt ("Coins");
		
		coins.text = ""+ coinCounter;
		thundertxt.text = ""+thundertext;
		hptxt.text = ""+hptext;
		
		coins.fontSize = 20 * Screen.height/465; 
		
		widthR = Screen.width / 744.0f;
		heightR = Screen.height / 465.0f;
	}
	/// <summary>
	/// Sets won, so the next physics step freezes time and OnGUI shows the win menu.
	/// </summary>
	public void Won() {
		won = true;
		
	}


	
	void FixedUpdate () {
		
		if (Input.touches.Length > 0)
		{
			Touch myTouch = Input.GetTouch(0);
			
			// Only touch 0 is tracked: Began stores the start point, and Ended classifies the
			// swipe.
			if (myTouch.phase == TouchPhase.Began)
			{
				
				firstPressPos = new Vector2 (myTouch.position.x, myTouch.position.y);
				
			}
			
			if (myTouch.phase == TouchPhase.Ended)
			{
				
				
				secondPressPos = new Vector2 (myTouch.position.x, myTouch.position.y);
				currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
				
				
				// For example, a swipe of (30, 100) normalizes to about (0.29, 0.96), an up swipe
				// inside the ±0.5 band, so it fires.
				currentSwipe.Normalize();
				
				
				// Up, down and left swipes each need the other component inside (-0.5, 0.5), so
				// right swipes and diagonals such as (0.7, 0.7) do nothing.
				if(currentSwipe.normalized.y > 0)
				{

					if(currentSwipe.normalized.x > -0.5f)
					{

						if(currentSwipe.normalized.x < 0.5f)
						{

							
							
							if (!shooting && thundertext > 0 && move > 0f)
							{
								shooting = true;
								shoot ();
								thundertext = thundertext - 1;
								PlayerPrefs.SetInt ("Thunder", thundertext);
								thundertxt.text = ""+thundertext;
							}
							
						}
					}
				}
				
				
				if(currentSwipe.normalized.y < 0 )
				{
					if(currentSwipe.normalized.x > -0.5f)
					{
						if(currentSwipe.normalized.x < 0.5f)
						{
							
							
							ChangeCam();
							
						}
					}
				}
				
				
				// For example, (-100, 20) normalizes to about (-0.98, 0.20), a left swipe that
				// uses a potion.
				if(currentSwipe.normalized.x < 0)
				{
					if(currentSwipe.normalized.y > -0.5f)
					{
						if(currentSwipe.normalized.y < 0.5f)
						{
							
							if (hptext > 0) 
							{
								
								if (HPbar.transform.localScale.x < 0.04) 
								{




									
									Potion ();
									hptext = hptext - 1;
									PlayerPrefs.SetInt ("Hp", hptext);
									hptxt.text = "" + hptext;
								} 
							}
							
						}
					}
				}
				
			}
		}
		
		
		
		
		
		// Any of the three flags stops time; Continue resets it, and Retry reloads the level,
		// whose Awake sets it back to 1.
		if (paused || died || won) {
			Time.timeScale = 0f;
			
		}
		
		// Only positive x tilt sets velocity; otherwise the previous velocity is left unchanged
		// and the run animation stops.
		move = Input.acceleration.x;
		
		if (move > 0) {
			rigidbody.velocity = transform.forward * speed * move  * maxspeed;
			
			anime.SetBool("Running",true); 
			
		} else {
			
			anime.SetBool("Running",false);
		}
		move2 = Input.acceleration.z;
		transform.Rotate(Vector3.up * angle * move2, Space.Self);
		
		
		
	}
	
	void OnCollisionEnter(Collision col){
		
		
		if (col.collider.tag == "Enemy") {
			
			
			if(HPbar.transform.localScale.x > 0.0f)
			{
				health--;
				
				
				// Each hit takes a fixed 0.01 from the bar width.
				HPbar.transform.localScale -= Vector3.right * 0.01f;
				
			}
		}
		
		// This is checked right after the hit, so the hit that empties the bar sets died in the
		// same collision.
		if(HPbar.transform.localScale.x <= 0.0f)
		{
			died = true;
		}
		
		
		if (col.collider.tag == "Coin") {
			
			
			
			coinCounter = coinCounter + 1;
			PlayerPrefs.SetInt ("Coins", coinCounter);
			coins.text = ""+ coinCounter;
			
			Destroy (col.collider.gameObject);
			
			
		}
	}
	
	
	
	
	void OnGUI()
	{
		
		if (paused) {
			
			GUI.Box(new Rect(200f*widthR,120f*heightR,350f*widthR,290*heightR),"Game Paused");
			if (GUI.Button(new Rect(210f*widthR,heightR*160f,widthR*330f,heightR*40f),"Continue")) {
				Time.timeScale = 1f;
				paused = !paused;
				
			}
			if (GUI.Button(new Rect(210f*widthR,200f*heightR,330*widthR,40*heightR),"Quit")) {
				
				Application.Quit();
				
			}
		}
		
		
		// The win and loss menus share the pause layout, and Retry reloads the current level.
		if (won) {
			
			GUI.Box(new Rect(200f*widthR,120f*heightR,350f*widthR,290*heightR),"Won");
			if (GUI.Button(new Rect(210f*widthR,heightR*160f,widthR*330f,heightR*40f),"Retry")) {
				
				Application.LoadLevel (Application.loadedLevel);
				
			}
			if (GUI.Button(new Rect(210f*widthR,200f*heightR,330*widthR,40*heightR),"Quit")) {
				
				Application.Quit();
				
			}
		}
		

		if (died) {
			
			GUI.Box(new Rect(200f*widthR,120f*heightR,350f*widthR,290*heightR),"You Lost");
			if (GUI.Button(new Rect(210f*widthR,heightR*160f,widthR*330f,heightR*40f),"Retry")) {
				
				Application.LoadLevel (Application.loadedLevel);
				
			}
			if (GUI.Button(new Rect(210f*widthR,200f*heightR,330*widthR,40*heightR),"Quit")) {
				
				Application.Quit();
				
			}
		}
		
		
		Rect aRect = new Rect(680f*widthR,405f*heightR , 50*widthR, 50*heightR);
		GUI.DrawTexture(aRect, pausbutton);
		if (GUI.Button(aRect, "")) { paused = true; }
		
	}
	
	
	
	
	
	public void ChangeCam()
	{
		
		thecamera.transform.position = rootation2.position;
		thecamera.transform.rotation = rootation2.rotation;
		
		StartCoroutine(RestoreCamera());
		
	}
	
	IEnumerator RestoreCamera() {
		
		
		yield return new WaitForSeconds(1);
		
		
		
		
		thecamera.transform.position = rootation1.position;
		thecamera.transform.rotation = rootation1.rotation;
		
		
	}
	
	
	
	public void shoot(){
		
		speed = 5;
		StartCoroutine(EndBurst());
		
		
		
		
	}
	IEnumerator EndBurst() {
		
		
		// A burst runs at speed 5 for 0.2 s and then returns to normal speed, with shooting held
		// true for one more second to block another swipe burst.
		yield return new WaitForSeconds(.2f);
		
		
		
		speed = 1;
		move = 0;
		
		yield return new WaitForSeconds(1);
		
		shooting = false;
		
		
		
	}
	
	
	
	void Potion()
	{
		HPbar.transform.localScale += Vector3.right * 0.01f; 
		
	}
	
	
}
