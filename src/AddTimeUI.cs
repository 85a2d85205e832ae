/*
 * A short-lived popup that shows added time on a tweening label. It destroys itself when its scale
 * tween ends, when the game finishes or is over, or when it is disabled in the GameOver state.
 */
using UnityEngine;

public class AddTimeUI : MonoBehaviour
{
    public TweenTransform tweenTrans;
    public UILabel lb_Score;

	void Awake()
	{
		EventManager.OnFinishGame += OnFinishGame;
        EventManager.OnGameOver += OnFinishGame;
	}
	void OnDestroy()
	{
		EventManager.OnFinishGame -= OnFinishGame;
        EventManager.OnGameOver -= OnFinishGame;
	}

	void OnDisable()
	{
		if(GameManager_FT.Instance.gameState == GameManager_FT.GameState.GameOver)//游戏结束
		{
			OnFinishGame();
		}
	}

	public void Init(Transform from,Transform to,int addTime)
    {
        tweenTrans.from = from;
        tweenTrans.to = to;

        // Splits the seconds into minutes and seconds. For example, 75 gives 1 and 15, and the
        // two-digit padding makes the label "Time+01:15".
        int min=addTime / 60;
        int sec=addTime % 60;
        string strTime = string.Format("{00:00}:{01:00}",min,sec);
        lb_Score.text = "Time+"+strTime;
    }
    public void OnTweenScaleFinished()
    {
       // Destroying the whole object also runs OnDestroy, which removes both event handlers.
       Destroy(this.gameObject);
    }

	void OnFinishGame()
	{
		Destroy(this.gameObject);
	}
}
