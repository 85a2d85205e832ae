using UnityEngine;

public class BoomBar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Bar width is 10 units when the meter is full.
        this.transform.localScale = new Vector3(Global_FT.boom_count / Service.getInstance().f_getGameData().boomCount_Max * 10.0f, 10.0f, 1.0f);
    }
}
