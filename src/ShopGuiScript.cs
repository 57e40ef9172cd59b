/*
 * Shop screen. Counts are read from PlayerPrefs once and kept in private copies, which are redrawn
 * to the labels every frame. Each button spends coins through Purchase and then saves the bought
 * item.
 */
using UnityEngine;

public class ShopGuiScript : MonoBehaviour {

	public GUIText logocoin;
	public GUIText logohp;
	public GUIText logothunder;

	private int coin;
	private int hp;
	private int thunder;

	private static float widthR;
	private static float heightR;
	public AudioListener audiolisten;
	void Awake(){
		if (SoundDisable.SoundEnabled == false) 
		{
			
		audiolisten.enabled = false;
			
		}

		coin = PlayerPrefs.GetInt ("Coins");
		hp = PlayerPrefs.GetInt ("Hp");
		thunder = PlayerPrefs.GetInt ("Thunder");
		
		
		widthR = Screen.width / 744.0f;
		heightR = Screen.height / 465.0f;
	}

	void Update(){
		logohp.text = "" + hp;
		logocoin.text = "" + coin;
		logothunder.text = "" + thunder;
	}


	void OnGUI()
	{





		// A purchase needs at least the price in coins; for example, 9 coins buy a thunder (7)
		// leaving 2, and then a health item leaves 0.
		if (GUI.Button(new Rect(210f*widthR,heightR*220f,widthR*180f,heightR*40f),"Buy 1 for 2 Rings")) 
		{
			if(coin >= 2)
						{
				Purchase(2);
				hp=hp+1;
				PlayerPrefs.SetInt("Hp",hp);
				
						}
		}


		if (GUI.Button(new Rect(210f*widthR,310f*heightR,180f*widthR,40*heightR),"Buy 1 for 7 Rings")) 
		{
		if(coin >= 7)
						{
				Purchase(7);	
				thunder=thunder+1;
				PlayerPrefs.SetInt("Thunder",thunder);
						}
		}
		
	}

	/// <summary>
	/// Deducts and saves the coins only; the caller saves the bought item.
	/// </summary>
	void Purchase(int Price)
	{
		coin = coin - Price;
		PlayerPrefs.SetInt("Coins", coin); 

	}
}
