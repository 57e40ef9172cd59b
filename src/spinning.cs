/*
 * Spins the object about its local vertical axis at 200 degrees per second.
 */
using UnityEngine;

public class spinning : MonoBehaviour {

	void FixedUpdate () 
    {
        transform.Rotate(-Vector3.up * Time.deltaTime * 200);
	}
}
