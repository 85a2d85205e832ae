/*
 * A mode-start popup that tweens a label from its own start point to a given target. It then
 * starts the game, announces that the intro has ended, and destroys itself.
 */
using UnityEngine;

public class ModeStart : MonoBehaviour
{
    public TweenTransform tweenTrans;
    public UILabel lb_Num;
    public Transform tweenFrom;

	// Use this for initialization
	void Start () {}
	
    public void Init(Transform to,string lb_Str)
    {
        tweenTrans.from = tweenFrom;
        tweenTrans.to = to;
        lb_Num.text = lb_Str;
    }
    public void OnLbTweenFinished()
    {
       
    }
    public void OnTweenFinished()
    {
        // The game is started before any listener hears that the intro ended.
        GameManager_FT.Instance.StartGame();
        EventManager.NotifyOnModeStartEnd();
        Destroy(this.gameObject);
    }
}
