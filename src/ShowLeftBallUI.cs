/*
 * Shows the remaining balls as a bar and a "left/total" label whenever the ball count event fires.
 * When balls are added, it spawns a "+ n" popup under itself.
 */
using UnityEngine;

public class ShowLeftBallUI : MonoBehaviour
{
    public UILabel lb_BallCount;
    public UIProgressBar leftBallBar;
    public Transform addBallPrefab;
    public Transform tweenFrom;
    public Transform tweenTo;

	// Use this for initialization
	void Awake () {
        // Removed again in OnDestroy, so a destroyed label is not called.
        EventManager.OnUpdateBallCount += OnUpdateBallCount;
        EventManager.OnAddBall += OnAddBall;
	}

    void OnDestroy () {
        EventManager.OnUpdateBallCount -= OnUpdateBallCount;
        EventManager.OnAddBall -= OnAddBall;
    }
	
    void OnUpdateBallCount(int ballCount)
    {
        // Held as a float so the division is fractional: 6 left of 10 fills the bar to 0.6, and
        // the label reads "6/10".
        float totalBallCount=Service.getInstance().f_getGameData().ballCount;
        leftBallBar.value = ballCount/totalBallCount;
        lb_BallCount.text = ballCount + "/" + totalBallCount;
    }

    private void OnAddBall(int addBallNum)
    {
        Transform effectBallUI = Instantiate(addBallPrefab) as Transform;
        if (effectBallUI != null)
        {
            effectBallUI.parent = gameObject.transform;//把Prefab的父节点设置为当前节点
            // Reparenting keeps the world scale, so the local scale is reset to 1 to match this
            // panel.
            effectBallUI.localScale = new Vector3(1, 1, 1);
            effectBallUI.position = tweenFrom.position;
            EffectUI effectUI = effectBallUI.GetComponent<EffectUI>();
            if (effectUI)
            {
                // The popup's tween is optional in EffectUI, so only the label text is guaranteed
                // to be set.
                string strLb="+ "+addBallNum;
                effectUI.Init(tweenFrom, tweenTo, strLb);
            }
        }
    }
}
