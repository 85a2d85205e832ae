/*
 * Quits on two presses of Escape or the on-screen button close together. The first press sets a
 * timer to 1, each update lowers it by 0.002, and a press while it lies strictly between 0 and 1
 * quits.
 */
using UnityEngine;

public class Quit : MonoBehaviour {

	float doubleClickTime = 0;
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			doubleClick();
		}

		doubleClick_update();

	}
	private void doubleClick()
	{
		if(doubleClickTime==0)
		{			
			doubleClickTime = 1;
		}

		if(doubleClickTime>0 && doubleClickTime<1)		
		{
			doubleClickTime = 0;
			Debug.Log(doubleClickTime + "=======");
			Application.Quit();
		}
	}
	private void doubleClick_update()
	{
		if(doubleClickTime>0)
		{
			doubleClickTime-=0.002f;

			if(doubleClickTime<0)
				doubleClickTime=0;
		}
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(100,100,200,200),"btn"))
		{
			doubleClick();
		}
		
		// The timer is also lowered here, and OnGUI can run several times per frame, so the decay
		// speed depends on the frame rate and the number of GUI events.
		doubleClick_update();
	}
}
