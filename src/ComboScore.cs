/*
 * A popup showing the points just added. When its tween ends or the game is over, it reads the
 * total score from the game manager and publishes it. So the score display only changes after the
 * popup lands.
 */
using UnityEngine;

public class ComboScore : MonoBehaviour
{
    public TweenTransform tweenTrans;
    public UILabel lb_Score;

	void Awake()
	{
		EventManager.OnFinishGame += OnFinishGame;
        EventManager.OnGameOver += OnGameOver;
	}
	void OnDestroy()
	{
		EventManager.OnFinishGame -= OnFinishGame;
        EventManager.OnGameOver -= OnGameOver;
	}

	void OnDisable()
	{
		if(GameManager_FT.Instance.gameState == GameManager_FT.GameState.GameOver)//游戏结束
		{
			OnGameOver();
		}
	}

	public void Init(Transform from,Transform to,int score)
    {
        tweenTrans.from = from;
        tweenTrans.to = to;
        lb_Score.text = "+" + score;
    }
    public void OnTweenScaleFinished()
    {
        int totalScore=GameManager_FT.Instance.GetTotalScore();
        EventManager.NotifyOnUpdateScore(totalScore);
        Destroy(this.gameObject);
    }

	void OnFinishGame()
	{
		// A finished game only removes the popup and publishes nothing.
		Destroy(this.gameObject);
	}

    void OnGameOver()
    {
		Debug.Log("TestComboScoreOver");
        // Publishes the total before destroying, so a popup cut short still leaves the shown score
        // current.
        int totalScore=GameManager_FT.Instance.GetTotalScore();
        EventManager.NotifyOnUpdateScore(totalScore);
        Destroy(this.gameObject);
    }
}
