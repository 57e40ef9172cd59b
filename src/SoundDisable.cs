/*
 * Sound toggle: a click flips the static SoundEnabled flag, the camera's AudioListener and the
 * button sprite; LRUDControls and ShopGuiScript read the flag in their Awake.
 */
using UnityEngine;

public class SoundDisable : MonoBehaviour {

	public Sprite enab;
	public Sprite disab;
	public Camera thecamera;

	/// <summary>
	/// The flag is static, so the choice carries into later scenes for the rest of the run.
	/// </summary>
	public static bool SoundEnabled = true;

	void Awake() {
		
		if (SoundEnabled == false) 
		{
			
			thecamera.GetComponent<AudioListener>().enabled = false;
			
		}
	}



	void OnMouseDown() {


		if(SoundEnabled == true)
		{
			thecamera.GetComponent<AudioListener>().enabled = false;
			gameObject.GetComponent<SpriteRenderer>().sprite = disab;
			SoundEnabled = false;
			Debug.Log("disabled");
		}
		else if(SoundEnabled == false)
		{
			thecamera.GetComponent<AudioListener>().enabled = true;
			gameObject.GetComponent<SpriteRenderer>().sprite = enab;
			SoundEnabled = true;
			Debug.Log("enabled");
		}


	}

}
