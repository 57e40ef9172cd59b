/*
 * Relay scene: callers set the static levelname and load this scene, and Start then loads that
 * level.
 */
using UnityEngine;


public class TransScene : MonoBehaviour {

	public static string levelname;
	// Use this for initialization
	void Start () {

		load ();		
	
	}
	



	public void load () {
		Application.LoadLevel (levelname);		
		
	}

}
