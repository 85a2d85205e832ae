/*
 * Snaps this object's x to the left or right screen edge once on Start, converting screen pixel 0
 * or Screen.width to world space through the main camera; y and z keep their scene values.
 */
using UnityEngine;

public class AdjustWall : MonoBehaviour {

	public WallSide wallSide;

	// Use this for initialization
	void Start () 
	{
		Adjust();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	private void  Adjust()
	{
		// Any other wallSide value leaves the position untouched.
		if(wallSide == WallSide.left)
		{
			Vector3 pos1 				= new Vector3(0, 0, 0);
			Vector3 wordPos1 		= Camera.main.ScreenToWorldPoint(pos1);
			
			Vector3 wallPos 			= transform.position;
		    wallPos.x 					= wordPos1.x;
			transform.position = wallPos;
		}
		else if(wallSide == WallSide.right)
		{
			Vector3 pos1 				= new Vector3(Screen.width, 0, 0);
			Vector3 wordPos1		 	= Camera.main.ScreenToWorldPoint(pos1);
			
			Vector3 wallPos			 	= transform.position;
		    wallPos.x 					= wordPos1.x;
			transform.position  		= wallPos;
		}
	}
}
