/*
 * Shows the remaining game time as a bar and a minutes:seconds label in the time-limited modes,
 * and an infinity sign otherwise. It switches a warning blink on for the last 15 seconds of play
 * and spawns a popup for each time bonus.
 */
using UnityEngine;

public class TimeBarUI : MonoBehaviour
{
    public UIProgressBar timeBar;
    public UILabel lb_Time;
    public Transform addTimePrefab;
    public Transform tweenFrom;
    public Transform tweenTo;
    public GameObject blink;
    private string strTime;
    private bool isBlinking;

    private void OnEnable()
    {
        blink.SetActive(false);
        isBlinking = false;
        // Each enable starts with a full bar and no blink.
        timeBar.value = 1;
        // Removed again in OnDisable, so each enable holds exactly one handler.
        EventManager.OnAddTime += OnAddTime;
    }

    private void OnDisable()
    {
        EventManager.OnAddTime -= OnAddTime;
    }

    private void Update()
    {
        // The game manager is looked up by tag every frame, so an active GameController-tagged
        // object carrying GameManager_FT must exist.
        GameManager_FT gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager_FT>();
        strTime="∞";
        if (gm.gameMode == GameManager_FT.GameMode.LimitTime || gm.gameMode == GameManager_FT.GameMode.Mix)
        {
            // Remaining seconds over the configured game time; 30 of 120 fills a quarter of the
            // bar.
            timeBar.value = Global_FT.time_game / Service.getInstance().f_getGameData().gameTime;
            int min = (int)(Global_FT.time_game / 60);
            int sec = (int)(Global_FT.time_game % 60);
            
            strTime = string.Format("{00:00}:{01:00}", min, sec);
            // The blink starts once time is 15 or less during play, and stops when time rises
            // above 15 or play stops. While it is on and both conditions still hold, neither
            // branch runs, so it stays on.
            if (Global_FT.time_game <= 15 && !isBlinking && GameManager_FT.Instance.gameState == GameManager_FT.GameState.Playing)
            {
                blink.SetActive(true);
                isBlinking = true;
            }
            else if (((Global_FT.time_game > 15) && isBlinking) || GameManager_FT.Instance.gameState != GameManager_FT.GameState.Playing)
            {
                blink.SetActive(false);
                isBlinking = false;
            }
        }

        lb_Time.text = strTime;
    }

    private void OnAddTime(int addTime)
    {
        Transform addTimeUI = Instantiate(addTimePrefab) as Transform;
        if (addTimeUI != null)
        {
            addTimeUI.parent = gameObject.transform;//把Prefab的父节点设置为当前节点
            addTimeUI.position = tweenFrom.position;
            AddTimeUI timeUI = addTimeUI.GetComponent<AddTimeUI>();
            if (timeUI)
            {
                timeUI.Init(tweenFrom, tweenTo, addTime);
            }
        }
    }
}
