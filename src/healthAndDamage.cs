/*
 * Keeps a life total shown in a GUIText, subtracts colDamage each time an Enemy-tagged collider
 * hits, and destroys the object 0.5 s after life reaches zero or below.
 */
using UnityEngine;

public class healthAndDamage : MonoBehaviour 
{
	public GUIText lif;
	public int life = 100;

	public int colDamage;

	public Camera cam;

	public Transform pos1;


	void FixedUpdate()
	{
		lif.text = string.Empty + life;
		
		if(life <=0)
		{
			Destroy(gameObject, 0.5f);

			
		 }
	}

	void ApplyDamage(int TheDamage)
	{
		life -= TheDamage;
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag == "Enemy")
		{
			col.collider.transform.Translate (-Vector3.forward * 3f);
			ApplyDamage(colDamage);
		}
	}

	public void AddHp(int HP)
	{
		life += HP;
	}
	
}
