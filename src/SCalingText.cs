/*
 * Scales its font with screen height: asd 1 on a 930-pixel-high screen gives 40.
 */
using UnityEngine;




public class SCalingText : MonoBehaviour {


	public int asd = 1;

	private float widthratio;

	void Awake() {
		guiText.fontSize= asd * 20 * Screen.height / 465; 
	
	}
}
