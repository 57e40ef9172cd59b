/*
 * Loads the scene named lev when a single touch lands on this object's 2D collider.
 */
using UnityEngine;

public class touchedscene : MonoBehaviour 
{

	public string lev;

	void Start()
	{

	}


	void Update()
	{
		if (Input.touchCount == 1) 
		{
			Vector3 touch = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			
			Vector2 wp = new Vector2(touch.x, touch.y);
			if(collider2D == Physics2D.OverlapPoint(wp))
			{
				Application.LoadLevel (lev);
			}
		}
		
	}
}
