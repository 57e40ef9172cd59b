using UnityEngine;

public class Menu : MonoBehaviour {

	public bool paused;

	void OnGUI(){
		

		if (paused) {
						GUI.Box (new Rect (140, 100, 100, 90), "Game Paused");
						if (GUI.Button (new Rect (144, 130, 80, 20), "Rety")) {

								Application.LoadLevel (Application.loadedLevel);

						}
						if (GUI.Button (new Rect (144, 160, 80, 20), "Quit")) {
								Application.Quit ();

						}
				}




		}



	/// <summary>
	/// Time scale follows paused on every frame; each press of P flips it.
	/// </summary>
	void Update () {
		
		
		if (paused) {
			
			Time.timeScale = 0;
			
			
		}
		
		if (paused == false) {
			
			Time.timeScale = 1;
			
			
		}



		if (Input.GetKeyDown(KeyCode.P)) 
		{
			paused = !paused;
			
			
		}




		}

	}
