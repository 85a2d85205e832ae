/*
 * A combo popup that shows the combo count as it tweens. It destroys itself when the tween ends,
 * when the game finishes or ends, or when it is disabled in the GameOver state.
 */
using UnityEngine;

public class ShowComboUI : MonoBehaviour
{
    public UILabel lb_comboNum;
    public TweenTransform tweenTrans;
    private int comboCount;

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

	public void Init(Transform from,Transform to,int comboNum)
    {
        tweenTrans.from = from;
        tweenTrans.to = to;

        lb_comboNum.text = comboNum.ToString();
        comboCount = comboNum;
    }

    public void OnTweenScaleFinished()
    {
        Destroy(this.gameObject);
    }

	void OnFinishGame()
	{
		Destroy(this.gameObject);
	}
}
