/*
 * Level-select button: it hides itself until the saved level counter reaches its number, and a
 * click shows the pressed sprite and opens its level via the transitional scene.
 */
using UnityEngine;

public class ButtonsStatus : MonoBehaviour {
	public int levelNum;
	public string level;

	public Sprite pressed;
	 

	// Use this for initialization
	void Awake () {
	
		if (levelNum > PlayerPrefs.GetInt("LevelCounter")) {

			gameObject.SetActive(false);

		}
	
	}
	

	void OnMouseDown() {



		gameObject.GetComponent<SpriteRenderer>().sprite = pressed;
		
		TransScene.levelname = level;
		
		Application.LoadLevel("transitional");




	}




	void OnMouseEnter() {
		
		audio.Play();
		
	}







}
