using UnityEngine;

public class debug : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Clears every saved PlayerPrefs entry, including the once-only flags, each time this
		// component starts.
		PlayerPrefs.DeleteAll();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
