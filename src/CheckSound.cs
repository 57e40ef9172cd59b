/*
 * Turns the listener on at Awake only when SoundDisable.SoundEnabled is true.
 */
using UnityEngine;

public class CheckSound : MonoBehaviour {
	
	public AudioListener audiolisten;
	
	void Awake ()
	{
		if(SoundDisable.SoundEnabled == true)
		{
			audiolisten.enabled = true;
		}
	}
}
