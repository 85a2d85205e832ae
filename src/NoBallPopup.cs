/*
 * Shows a no-ball popup when the ball stays uncaught. A false OnCatchBall event starts a 5-second
 * wait, after which the popup is shown and animated if Character_FT still reports no catch. A true
 * event cancels the wait and hides the popup.
 */
using UnityEngine;
using System.Collections;

public class NoBallPopup : MonoBehaviour
{
	public GameObject popupObj;
	public TweenScale tweenScale;
	
	private void Start()
	{
		EventManager.OnCatchBall += OnCatchBall;
		
		popupObj.SetActive(false);
	}
	
	private void OnDestroy()
	{
		EventManager.OnCatchBall -= OnCatchBall;
	}
	
	private void OnCatchBall(bool isCatched)
	{
		if (isCatched)
		{
			StopAllCoroutines();
			popupObj.SetActive(false);
		}
		else
		{
			tweenScale.ResetToBeginning();
			
			StartCoroutine(PopupCoroutine());
		}
	}
	
	private IEnumerator PopupCoroutine()
	{
		yield return new WaitForSeconds(5);
		
		if (!Character_FT.Instance.ballCatcher.isCatched)
		{
			popupObj.SetActive(true);
			tweenScale.Play();
		}
	}
}
