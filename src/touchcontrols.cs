/*
 * Reads the first touch as a swipe. The start point is saved when the touch begins; when it ends,
 * the normalized start-to-end direction picks the action. A near-vertical upward swipe sets a jump
 * velocity, and a near-vertical downward swipe while grounded crouches.
 */
using UnityEngine;
using System.Collections;

public class touchcontrols : MonoBehaviour 
{
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;

	public Animator anime;


	private Vector2 currentSwipe;
	public bool grounded;

	public float maxspeed;
	public float jumpspeed;

	private bool crouch;

	void Update()
	{
		Swipe();
	}


	public void Swipe()
	{
		if(Input.touches.Length > 0)
		{
			Touch t = Input.GetTouch(0);
			
			if(t.phase == TouchPhase.Began)
			{
				//save began touch 2d point
				firstPressPos = new Vector2(t.position.x,t.position.y);
			}
			if(t.phase == TouchPhase.Ended)
			{
				//save ended touch 2d point
				secondPressPos = new Vector2(t.position.x,t.position.y);
				
				//create vector from the two points
				currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
				
				//normalize the 2d vector
				currentSwipe.Normalize();
				
				//swipe upwards
				if(currentSwipe.normalized.y > 0)
				{
					// On a unit vector, |x| < 0.5 means |y| > about 0.87, so only swipes within 30
					// degrees of vertical count; a 45-degree swipe has x about 0.71 and does
					// nothing.
					if( currentSwipe.normalized.x > -0.5 && currentSwipe.normalized.x < 0.5)
					{
						rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, jumpspeed);
						

					}
				}
				//swipe down
				if( currentSwipe.normalized.y < 0)
				{
					// The downward swipe acts only when grounded is true.
					if(currentSwipe.normalized.x > -0.5 && currentSwipe.normalized.x < 0.5 && grounded == true)
					{
						
						BoxCollider2D col2D = gameObject.GetComponent<BoxCollider2D>();
						col2D.enabled = false;
						anime.SetInteger("runcrouchjump", 2);
						crouch = true;
						StartCoroutine(timer());

						
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sets runcrouchjump to 1 after 0.3 s and turns the box collider back on after a further 0.4
	/// s, so the crouch lasts 0.7 s in all.
	/// </summary>
	IEnumerator timer()
	{
		yield return new WaitForSeconds(0.3f);
		
		BoxCollider2D box = gameObject.GetComponent<BoxCollider2D>();
		
		anime.SetInteger("runcrouchjump", 1);
		
		yield return new WaitForSeconds(0.4f);
		
		box.enabled = true;
		crouch = false;

	}
	
}
