/*
 * Shows the object at full scale while its local y lies strictly within either of two bands, 15 to
 * 85 or -95 to -30. It hides the object with zero scale elsewhere, including the gap from -30 to
 * 15.
 */
using UnityEngine;

public class Scale0_1G2 : MonoBehaviour {
	
	void Update () {
		
		if (transform.localPosition.y < 85 && transform.localPosition.y > 15) {
			
			transform.localScale = Vector3.one;
		}
		else if (transform.localPosition.y < -30 && transform.localPosition.y > -95) {
			
			transform.localScale = Vector3.one;
		}
		else
		{
			transform.localScale = Vector3.zero;
		}
	}
}
