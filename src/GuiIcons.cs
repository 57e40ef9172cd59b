/*
 * Scales the health and coin icon objects once at startup so they keep their share of a 744 by 465
 * layout.
 */
using UnityEngine;

public class GuiIcons : MonoBehaviour {
	public Texture HPLogo;
	public Texture coinLogo;
	public GameObject HPLo;
	public GameObject CoinLo;

	private float widthratio;
	private float heightratio;

	void Awake() {

		// For example, a 1488 by 930 screen gives x = y = 2, which doubles both icons' x and y
		// scale.
		float y = Screen.height / 465.0f;
		float x = Screen.width / 744.0f;

		HPLo.transform.localScale = new Vector3(HPLo.transform.localScale.x*x , HPLo.transform.localScale.y * y ,HPLo.transform.localScale.z); 
		CoinLo.transform.localScale = new Vector3 (CoinLo.transform.localScale.x * x, CoinLo.transform.localScale.y *y, CoinLo.transform.localScale.z);
	
		Debug.Log (y);
		Debug.Log (Screen.height);
		Debug.Log (Screen.width);
	}

}
