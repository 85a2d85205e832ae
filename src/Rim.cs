/*
 * Handles one basket rim. A collision plays a bounce sound and bump animation, while a trigger
 * pass counts a goal only when the ball enters from above and leaves well below. Coroutines clear
 * the bRamed and bGoaled flags after 0.5 and 1.0 seconds, and while set they block repeated sounds
 * and goals. Animation choice follows Global_FT.bWideState, and GameManager_FT sends
 * OnBecomeNormal to reset the rim.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Rim : MonoBehaviour
{
	public GameObject objBoard;
	public Board boardScript;
	public tk2dSpriteAnimator board_tk2dSprite;
	public tk2dSpriteAnimator rim_tk2dSprite;
	private bool bGoaled;
	private bool bRamed;
	
	void Start()
	{
		isGetIn = false;
	}
	
	/// <summary>
	/// Objects named RingLeft and RingRight shift their BoxCollider center 8 units outward instead
	/// of animating, and any other rim plays the wide sprite. OnBecomeNormal puts both centers back
	/// at 0.
	/// </summary>
	private void OnBecomeWide()
	{
		if (gameObject.name == "RingLeft")
		{
			gameObject.GetComponent<BoxCollider>().center = new Vector3(-8.0f, 0.0f, 0.0f);
		}
		else if (gameObject.name == "RingRight")
		{
			gameObject.GetComponent<BoxCollider>().center = new Vector3(8.0f, 0.0f, 0.0f);
		}
		else
		{
			rim_tk2dSprite.AnimationCompleted = null;	
			rim_tk2dSprite.AnimationEventTriggered = null;
			rim_tk2dSprite.Play("Wide_Rim");
		}
	}
	
	private void OnBecomeNormal()
	{
		if (gameObject.name == "RingLeft")
		{
			gameObject.GetComponent<BoxCollider>().center = new Vector3(0.0f, 0.0f, 0.0f);
		}
		else if (gameObject.name == "RingRight")
		{
			gameObject.GetComponent<BoxCollider>().center = new Vector3(0.0f, 0.0f, 0.0f);
		}
		else
		{
			rim_tk2dSprite.AnimationCompleted = null;	
			rim_tk2dSprite.AnimationEventTriggered = null;
			rim_tk2dSprite.Play("Normal_Rim");
		}
	}
	
	void OnCollisionEnter (Collision collision) 
	{
		if (bGoaled)
		{
			return;
		}
		
		if (bRamed) 
		{
			return;
		}
		
		bRamed = true; // if you don't do this, sound is constantly played while touch [rim] and ball.

		if (objBoard.GetComponent<Board>().boardType != Board.BoardType.Normal_g) 
		{
			Global_FT.PlayClip("specialringsound", -1);
		}
		else
		{
			Global_FT.PlayClip("ballbounce", -1);
		}
		
		rim_tk2dSprite.Stop();
		rim_tk2dSprite.AnimationCompleted = null;	
		rim_tk2dSprite.AnimationEventTriggered = null;

		if(Global_FT.bWideState)
		{
			rim_tk2dSprite.Play("Wide_Rim_NoGoal");
		}
		else
		{
			rim_tk2dSprite.Play("Normal_Rim_NoGoal");
		}

        StartCoroutine(waitforsec_ram(0.5f));
	}

	public IEnumerator waitforsec_ram(float delay)
	{
        yield return new WaitForSeconds(delay);
        
		rim_tk2dSprite.Stop();
		rim_tk2dSprite.AnimationCompleted = null;	
		rim_tk2dSprite.AnimationEventTriggered = null;

		if(Global_FT.bWideState)
		{
			rim_tk2dSprite.Play("Wide_Rim");
		}
		else
		{
			rim_tk2dSprite.Play("Normal_Rim");
		}
		
		bRamed = false;
	}
	
	bool isGetIn = false;
	/// <summary>
	/// A ball counts as entering from above when its center is at least 1 unit higher than the
	/// rim's.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		if ( other.transform.position.y - this.transform.position.y >= 1.0f)
		{
			isGetIn = true;
		}
	}
	
	void OnTriggerExit(Collider other) 
    {
        // A goal needs isGetIn from OnTriggerEnter and the ball at least 8 units below the rim on
        // exit: entering at rim y + 2 and leaving at rim y - 9 scores. isGetIn is cleared on every
        // exit, so the ball must enter from above again to score again.
        if ( this.transform.position.y - other.transform.position.y >= 8.0f  && isGetIn )
        {
	    	if (bGoaled)
			{
				isGetIn = false;
				return;
			}
			bGoaled = true;
				
			Global_FT.PlayClip("goalin", -1);
			
			// The goal animation starts after 0.2 s, and bGoaled keeps blocking further goals and
			// bump sounds for 1.0 s.
			StartCoroutine(waitforsec_goalin_ani(0.2f));
			StartCoroutine(waitforsec_goalin(1.0f));
			objBoard.GetComponent<Board>().GoalIn();
			other.transform.SendMessage("BallGoalIn", SendMessageOptions.DontRequireReceiver);
		}
        isGetIn = false;
    }
    
    public IEnumerator waitforsec_goalin_ani(float delay)
	{
        yield return new WaitForSeconds(delay);

		rim_tk2dSprite.AnimationCompleted = null;	
		rim_tk2dSprite.AnimationEventTriggered = null;
		if (rim_tk2dSprite.Playing) {
			rim_tk2dSprite.Stop();
		}
		rim_tk2dSprite.AnimationCompleted = AnimDone_Goalin;
		rim_tk2dSprite.AnimationEventTriggered = null;

		if(Global_FT.bWideState)
		{
			rim_tk2dSprite.Play("Wide_Rim_Goal");
		}
		else
		{
			rim_tk2dSprite.Play("Normal_Rim_Goal");
		}
	}

	private void AnimDone_Goalin(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		rim_tk2dSprite.AnimationCompleted = null;
		rim_tk2dSprite.AnimationEventTriggered = null;
		if (rim_tk2dSprite.Playing) {
			rim_tk2dSprite.Stop();
		}

		if(Global_FT.bWideState)
		{
			rim_tk2dSprite.Play("Wide_Rim");
		}
		else
		{
			rim_tk2dSprite.Play("Normal_Rim");
		}
	}
    
    public IEnumerator waitforsec_goalin(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		bGoaled = false;
	}
}
