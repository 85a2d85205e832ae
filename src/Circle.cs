/*
 * Turns the object about its local Z axis by -2 degrees each frame, so the spin speed follows the
 * frame rate.
 */
using UnityEngine;

public class Circle : MonoBehaviour {
	
	void Update () {
		transform.localRotation *= Quaternion.Euler(new Vector3(0,0,-2));	
	}
}
