/*
 * Keyboard controller for a 3D runner. Each physics step checks for death, then handles the potion
 * (E), camera peek (C) and thunder burst (R) keys, then drives forward velocity and turning from
 * the input axes. Coin, potion and thunder counts are read from PlayerPrefs, written back on every
 * change and mirrored to GUIText labels. Enemy hits shrink the HPbar's x scale, which stands as
 * the health value; at zero the controller stores the current level name in TransScene and loads
 * transitionallost. OnGUI draws the pause button and pause menu scaled from a 744 by 465 layout.
 */
using UnityEngine;
using System.Collections;


[RequireComponent(typeof (Animator))]
public class LRUDControls : MonoBehaviour {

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
	private float move3;
	public float death;
	private float health= 10;
	private float healthmax = 10;
	public  int maxspeed;
	private int speed = 1;
	public  bool shooting;
	public  bool died;
	public  bool won;
	public  bool paused;

	public AudioClip coinsound,thundersound, SoundDied, SoundKey, SounRunning;

	/// <summary>
	/// These are the screen-to-744x465 ratios that every OnGUI rect is multiplied by; a 1488x930
	/// screen gives 2 for both.
	/// </summary>
	private static float widthR;
	private static float heightR;



	void Awake() {
		
		if (SoundDisable.SoundEnabled == false) 
		{

			thecamera.GetComponent<AudioListener>().enabled = false;

		}

	



		Application.targetFrameRate = 60;
	
		// The time scale is reset here because the pause menu's MainMenu exit leaves it at 0.
		Time.timeScale = 1;

		anime = gameObject.GetComponent<Animator>();

		hptext = PlayerPrefs.GetInt("Hp");
		thundertext = PlayerPrefs.GetInt("Thunder");
		coinCounter = PlayerPrefs.GetInt ("Coins");

		coins.text = ""+ coinCounter;
		thundertxt.text = ""+thundertext;
		hptxt.text = ""+hptext;

		// This uses integer math, so a 930-pixel-high screen gives a size of 40.
		coins.fontSize = 20 * Screen.height/465; 

		widthR = Screen.width / 744.0f;
		heightR = Screen.height / 465.0f;
	}

	
	void FixedUpdate () {

		if (HPbar.transform.localScale.x <= 0.0f) {
			died = true;
			TransScene.levelname = Application.loadedLevelName;
			Application.LoadLevel("transitionallost");
			
		}

		if (Input.GetKey(KeyCode.E)) 
		{
						if (hptext > 0) {
								
								// Potions only refill a nearly empty bar, and GetKey is true on
								// every step the key is held, so holding E spends one potion per
								// physics step until x reaches 0.04.
								if (HPbar.transform.localScale.x < 0.04) {
										Potion ();
										hptext = hptext - 1;
										PlayerPrefs.SetInt ("Hp", hptext);
										hptxt.text = "" + hptext;
								} 
						}
		} 
		
		if (Input.GetKey (KeyCode.C)) {
				ChangeCam();
				}

		if (Input.GetKey (KeyCode.R)) 
		{
						// A burst needs forward input, stock left and no burst running; EndBurst
						// clears shooting.
						if (!shooting && (thundertext> 0) && (move >0f)) {
								shooting = true;
								AudioSource.PlayClipAtPoint (thundersound, thecamera.transform.position);
								shoot ();
								thundertext = thundertext - 1;
								PlayerPrefs.SetInt ("Thunder", thundertext);
								thundertxt.text = "" + thundertext;
						}
				}


		if (paused) {
						Time.timeScale = 0f;
				}








		// move is read after the R check, so a burst tests the previous step's forward input.
		move = Input.GetAxis ("Vertical");
		
		if (move > 0) {
			// For example, move 1 and maxspeed 4 give a speed of 4, or 20 while a burst holds
			// speed at 5.
			rigidbody.velocity = transform.forward * speed * move  * maxspeed;
			
			if(audio.isPlaying == false)
			{
							audio.Play();
			}

			anime.SetBool("Running",true); 
			
		} else {
			
			anime.SetBool("Running",false);
			audio.Stop();
		}
		move3 = Input.GetAxis ("Horizontal");
		transform.Rotate(Vector3.up * angle * move3, Space.Self);
		
		

	}
	
	void OnCollisionEnter(Collision col){


		if (col.collider.tag == "Enemy") {


			if(HPbar.transform.localScale.x > 0.0f)
							{
				health = health - 1f;
			
				Debug.Log( health / healthmax);

				// The scaling compounds: from a width s, hits leave s*0.9, then s*0.72, and the
				// tenth hit (health 0) sets the width to 0.
				HPbar.transform.localScale = new Vector3(HPbar.transform.localScale.x*health/healthmax,HPbar.transform.localScale.y ,HPbar.transform.localScale.z); 
						
						}
				}


		if (col.collider.tag == "Coin") {

			AudioSource.PlayClipAtPoint (coinsound, thecamera.transform.position);
			coinCounter = coinCounter + 1;
			PlayerPrefs.SetInt ("Coins", coinCounter);
			coins.text = ""+ coinCounter;

			Destroy (col.collider.gameObject);


				}
		}




	void OnGUI()
	{

		if (paused) {
			
			GUI.Box(new Rect(200f*widthR,120f*heightR,350f*widthR,190*heightR),"Game Paused");
			if (GUI.Button(new Rect(210f*widthR,heightR*170f,widthR*330f,heightR*40f),"Continue")) {
				Time.timeScale = 1f;
				paused = !paused;
				
			}
			
			if (GUI.Button(new Rect(210f*widthR,230*heightR,330*widthR,40*heightR),"MainMenu")) {
				
				TransScene.levelname = "MainMenu";
				Application.LoadLevel("transitional");
				
			}
			
		}


		// The pause button sits in the bottom-right corner of the 744x465 layout; clicking it sets
		// paused, and the next physics step stops time.
		Rect aRect = new Rect(680f*widthR,405f*heightR , 50*widthR, 50*heightR);
		GUI.DrawTexture(aRect, pausbutton);
		if (GUI.Button(aRect, "")) { paused = true; }

	}





public void ChangeCam()
	{

		// Shows the rootation2 view for one second; RestoreCamera then returns to rootation1.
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
		
		// A burst lasts 0.2 s at speed 5, and shooting stays true for one more second, which
		// blocks a new burst.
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
