/*
 * Animates a displayed integer toward a target. Set records the target and the remaining
 * difference. Each Update moves the text by a share of that difference until at most one step is
 * left, then writes the exact target and calls onComplete. Subclasses supply getText and setText
 * to reach the actual display.
 */
using UnityEngine;
using System;
public abstract class ani_DNumber : MonoBehaviour {

	public int numberPool ;
	public int poolMax;
	public bool isTest;
	public abstract string getText();
	public abstract void setText(string data);
	
	// Use this for initialization
	void Start () {
		
	}

	int aimNumber = 0;
	DN_Evt onComplete;
	DN_Evt onNumberChange;

	public void Update()
	{
		// numberPool is the amount still to add and poolMax is the whole difference from Set, so
		// the steps cover poolMax every 1.2 seconds; going from 0 to 120 at deltaTime 0.02 gives
		// steps of 2.
		if (numberPool > 0 || numberPool < 0) {
			float step = getPerFrame ();

			if(Mathf.Abs(step)<1 && Mathf.Abs(step)!=0)
			{
				step=step<0?-1:1;
			}

			int number = 0;
			try{
				// A text that cannot be parsed is logged and counting continues from 0.
				number = int.Parse(getText());
			}catch(Exception e)
			{
				Debug.Log(e.ToString());
			}

			// Example: a pool of 5 with a step of 2 moves by 2; a pool of 2 with a step of 2
			// finishes and writes the target.
			bool moreThanAStepLeft = numberPool > 0 && step < numberPool;
			moreThanAStepLeft = moreThanAStepLeft || numberPool < 0 && step > numberPool;

			if (moreThanAStepLeft) {
				
				numberPool -= (int)step;
				number += (int)step;

				if(onNumberChange!=null)
				{
					onNumberChange();
				}
				setText(number.ToString());
				
			}
			else
			{	
				number += numberPool;
				numberPool = 0;
				// The final text is aimNumber itself, so truncation in earlier steps never leaves
				// the display off target.
				setText(aimNumber.ToString());
				aimNumber=0;
				if(onComplete!=null)
				{
					onComplete();
				}
			}
		}
	}

	/// <summary>
	/// Amount to move per frame
	/// </summary>
	/// <returns>The per frame.</returns>
	private float getPerFrame() {
		
		return poolMax * Time.deltaTime /1.2f;
	}

	private void Add(int n,int aim)
	{
		numberPool += n;
		poolMax = numberPool;
	}
	public virtual void Set(int aim)
	{
		// Ignored while the object is inactive, so no animation starts.
		if(gameObject.activeSelf)
			Set(aim,null,null);
	}
	public delegate void DN_Evt();
	public void Set(int aim,DN_Evt onComplete,DN_Evt onNumberChange)
	{
		aimNumber = aim;
		this.onComplete = onComplete;		
		this.onNumberChange = onNumberChange;

		if (getText() != null) {
			
			// An empty text counts as 0. Clearing the pool first replaces any running animation,
			// and a non-numeric text makes int.Parse throw.
			if(string.IsNullOrEmpty(getText())) setText("0");
			numberPool = 0;
			Add (aim - int.Parse (getText()),aim);
		}
	}

	public void reset()
	{
		// Only the counters are cleared, which stops Update from animating; the callbacks are
		// kept.
		numberPool = 0;
		poolMax = 0;
		aimNumber = 0;
	}
}
