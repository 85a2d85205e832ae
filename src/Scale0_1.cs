/*
 * Hides the object with zero scale once its local y falls below -70 and shows it at full scale for
 * y from -70 up to 70; at 70 or above the scale is left unchanged.
 */
using UnityEngine;

public class Scale0_1 : MonoBehaviour {

	void Update () {

		if (transform.localPosition.y < -70) {
			
			transform.localScale = Vector3.zero;
		}
		else if (transform.localPosition.y < 70) {
			
			transform.localScale = Vector3.one;
		}
	}
}
