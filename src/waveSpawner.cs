/*
 * Pressing S calls Spawn, which puts one copy of prefab at each of the five Pos points, using each
 * point's position and rotation.
 */
using UnityEngine;

public class waveSpawner : MonoBehaviour
{
	public GameObject prefab;
	public GameObject prefab2;
	public GameObject prefab3;

	public Transform wavePos1;
	public Transform wavePos2;
	public Transform wavePos3;
	public GameObject wavespaw;

	public Transform Pos1;
	public Transform Pos2;
	public Transform Pos3;
	public Transform Pos4;
	public Transform Pos5;

	void Update()
	{
		// GetKeyDown is true only on the frame the key goes down, so holding S spawns one wave,
		// not one per frame.
		if(Input.GetKeyDown(KeyCode.S))
		{
			Spawn();
		}

	}
	
	public void Spawn()
	{
		Instantiate(prefab, Pos1.position, Pos1.rotation);
		Instantiate(prefab, Pos2.position, Pos2.rotation);
		Instantiate(prefab, Pos3.position, Pos3.rotation);
		Instantiate(prefab, Pos4.position, Pos4.rotation);
		Instantiate(prefab, Pos5.position, Pos5.rotation);
	}


}
