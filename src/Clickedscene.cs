/*
 * A click hands level to TransScene and loads the transitional scene.
 */
using UnityEngine;

public class ClickedScene : MonoBehaviour {


	public string level;

	void OnMouseDown() {

		
		TransScene.levelname = level;
		
		Application.LoadLevel("transitional");

	}


}
