/*
 * A general popup with a text label and an optional tween. It is destroyed when its tween ends,
 * when the game finishes or ends, or when it is disabled in the GameOver state.
 */
using UnityEngine;

public class EffectUI : MonoBehaviour
{
    public TweenTransform tweenTrans;
    public UILabel lb_Content;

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

	public void Init(Transform from,Transform to, string strLb)
    {
		// The tween is optional; without it, only the label text is set.
		if(tweenTrans){
			tweenTrans.from = from;
	        tweenTrans.to = to;
		}
        lb_Content.text = strLb;
    }

    public void OnTweenFinished()
    {
        Destroy(this.gameObject);
    }

	void OnFinishGame()
	{
		Destroy(this.gameObject);
	}

    void OnGameOver()
    {
        Destroy(this.gameObject);
    }
}
