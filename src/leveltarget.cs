/*
 * Counts key pickups against keyNum and shows them as "keys/keyNum". When the count reaches
 * keyNum, it spawns a prefab at location. Touching a portal saves progress in PlayerPrefs and
 * loads the transition scene with the next level name.
 */
using UnityEngine;

public class leveltarget: MonoBehaviour 
{
	private int keys;
	public GUIText keysss;

	public int keyNum;
	public int nextlevel;

	public bool won;

	private float widthR;
	private float heightR;

	public GameObject prefab;
	public Transform location;

	public AudioClip SoundKey;
	
	public Transform thecamera;
	
	public string next;
	public string mainmenu;

	void Awake()
	{
		widthR = Screen.width / 744f;
		heightR = Screen.height / 465f;

		keysss.text = string.Empty + keys + "/" + keyNum;
		

	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag == "key")
		{
			keys++;
			Destroy(col.collider.gameObject);
			keysss.text = string.Empty + keys + "/" + keyNum;
			AudioSource.PlayClipAtPoint(SoundKey, thecamera.position);
			
			// Equality holds once, so the spawn happens only on the keyNum-th key, such as the
			// third of three.
			if(keys == keyNum)
			{
				
				Instantiate(prefab, location.position, location.rotation);
			}
		}
		
		if(col.collider.tag == "portal")
		{
			won = true;
			
			// GetInt gives 0 when nothing is stored, so the saved level only ever rises.
			if(PlayerPrefs.GetInt("LevelCounter") < nextlevel)
				
			{
				PlayerPrefs.SetInt("LevelCounter", nextlevel );
			}

			if(won == true)
			{
				TransScene.levelname = next;
				Application.LoadLevel("transitionalwon");
			}
		}

	}

}
