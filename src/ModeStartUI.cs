/*
 * Spawns the intro popup for the current game mode, tweening toward a shared target. The time
 * limit mode shows minutes and seconds, and the ball limit mode shows a ball count.
 */
using UnityEngine;

public class ModeStartUI : MonoBehaviour
{
    public Transform limitTimeModeStartUIPrefab;
    public Transform limitBallModeStartUIPrefab;
    public Transform tweenTo;

	// Use this for initialization
	void Start () 
    {
		
	}
	
    public void Init()
    {
        // Only the two limit modes spawn a popup; any other mode, such as Mix, shows nothing.
        switch (GameManager_FT.Instance.gameMode)
        {
            case GameManager_FT.GameMode.LimitTime:
                Transform limitTimeModeStartUI = Instantiate(limitTimeModeStartUIPrefab) as Transform;
                if (limitTimeModeStartUI != null)
                {
                    ModeStart modeStart = limitTimeModeStartUI.GetComponent<ModeStart>();
                    if (modeStart)
                    {
                        float time = Global_FT.time_game;
                        // The global game time in seconds is truncated. For example, 90.7 gives 1
                        // minute and 30 seconds, shown as "01:30".
                        int min = (int)(time / 60);
                        int sec = (int)(time%60);
                        string strTime = string.Format("{00:00}:{01:00}", min, sec);
                        modeStart.Init(tweenTo, strTime);
                    }
                }
                break;
            case GameManager_FT.GameMode.LimitBall:
					Transform _limitBallModeStartUI = Instantiate(limitBallModeStartUIPrefab) as Transform;
					if (_limitBallModeStartUI != null)
					{
						ModeStart modeStart = _limitBallModeStartUI.GetComponent<ModeStart>();
						if (modeStart)
						{
							// The number shown is the configured starting ball count, not the
							// global ball count.
							int ballCount=Service.getInstance().f_getGameData().ballCount;
							modeStart.Init(tweenTo, ballCount+"");
						}
					}
                break;
        }
    }
}
