/*
 * Shows the object at full scale only while its local y lies strictly between -35 and 35, and
 * hides it with zero scale otherwise.
 */
using UnityEngine;

public class Scale0_1G1 : MonoBehaviour {
	
	void Update () {
		
		if (transform.localPosition.y < 35 && transform.localPosition.y > -35) {
			
			transform.localScale = Vector3.one;
		}
		else
			transform.localScale = Vector3.zero;
	}
}
