/*
 * Shows the end-of-run result. It records a new best score and animates the score label counting
 * up from zero in Update. It then pops two speech objects in turn and may offer the next unowned
 * role in the gift window. Buttons restart the game, return to the menu, or share a screenshot
 * through the SDK.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Window_GameOver : Window_Base {

    public UIButton btn_Retry;
    public UIButton btn_Menu;
    public UIButton btn_Share;

    public UILabel lab_MaxScore;
    public UILabel lab_Score;

	private float num_aim;
	private float num_curr;
    private bool runNum;
    private float numPF = 1f;

    public GameObject superBg;
    public GameObject speekR1;
    public GameObject speekR2;

    public Window_GameOver() {

    }
    private static string win_autoShowGift_R = "win_autoShowGift_R";
    private bool autoShowed() {
        return PlayerPrefs.HasKey(win_autoShowGift_R);
    }
    private void autoShowing() {
        PlayerPrefs.SetInt(win_autoShowGift_R, 1);
    }
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID)
    {
        WindowManager.addTweenScale(gameObject, 0.3f);
        bool b = base.OnCreateWindow(theEunmWindowID);
        init();
        return b;
    }

	/// <summary>
	/// lab_MaxScore is filled before p_setMaxScore, so it shows the best as it stood before this
	/// run. The count-up step scales with the score: GameScore is integral, so 250 / 100 gives
	/// numPF 2 and a step of 1.2 per frame, reaching 250 in about 209 frames, while any score below
	/// 100 uses 0.6 per frame.
	/// </summary>
	void init() {
		num_aim = 0;
		num_curr = 0;
		runNum = false;
        Destroy(speekR1.GetComponent<TweenScale>());
        speekR1.SetActive(false);
        Destroy(speekR2.GetComponent<TweenScale>());
        speekR2.SetActive(false);
		int gameScore = Global_FT.GameScore;
		int oldScore = Service.getInstance().p_getMaxScore();
		lab_MaxScore.text = oldScore.ToString();
		if (gameScore > oldScore) {
			Service.getInstance().p_setMaxScore(gameScore);
        } 

        if (Global_FT.GameScore < 100) {
            numPF  = 1f;
        } else {
            numPF = Global_FT.GameScore / 100;
        }
		num_aim = Global_FT.GameScore;
		runNum = true;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID)
    {
        return base.OnDisableWindow(theEunmWindowID);
    }
    void Start(){
        UIEventListener.Get(btn_Retry.gameObject).onClick = obc_Retry;
        UIEventListener.Get(btn_Menu.gameObject).onClick = obc_Menu;
        UIEventListener.Get(btn_Share.gameObject).onClick = obc_Share;
    }

	void Update() {
		updateNum();
	}

	
	/// <summary>
	/// Once num_curr reaches the target, the exact score replaces the rounded count and runNum is
	/// cleared, so showSpeek starts just once per opening.
	/// </summary>
	void updateNum() {
		if (runNum) {
			if (num_aim > num_curr) {
				num_curr += getPerFrame();
				lab_Score.text = Mathf.RoundToInt(num_curr).ToString();
			} else {
				lab_Score.text = Global_FT.GameScore.ToString();
                StartCoroutine(showSpeek());
                runNum = false;
			}
		}
	}

    /// <summary>
    /// Each speech object waits 40 frames after it appears. The role offer goes to R_2 if it is
    /// unowned, otherwise to R_3 if that is unowned, and to neither when both are owned.
    /// </summary>
    IEnumerator showSpeek() {


        WindowManager.addTweenScale(speekR1, 0.3f);
        speekR1.SetActive(true);
        for (int i = 0; i < 40; i++) {
            yield return null;
        }
        WindowManager.addTweenScale(speekR2, 0.3f);
        speekR2.SetActive(true);
        for (int i = 0; i < 40; i++) {
            yield return null;
        }
        Service service = Service.getInstance();
        if (!service.p_ownRole(R.RoleId.R_2)) {
            WindowManager.EnableWindow_G(false, ENUM_W_G.W_R_2);
        } else if (!service.p_ownRole(R.RoleId.R_3)) {
            WindowManager.EnableWindow_G(false, ENUM_W_G.W_R_3);
        }
    }

    void obc_Retry(GameObject go){
        OnDisableWindow(m_WindowID);
        GameManager_FT gmft = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager_FT>();
        gmft.RestartGame();
    }

    void obc_Menu(GameObject go){
        OnDisableWindow(m_WindowID);
        WindowManager.EnableWindow(ENUMWINDOWID.W_Menu, true);
    }

    void obc_Share(GameObject go)
    {
        Debug.LogError("start share");
        StartCoroutine(share());
    }


    /// <summary>
    /// CaptureScreenshot writes at the end of the frame, so the coroutine yields once before
    /// handing the path under persistentDataPath to the SDK share call.
    /// </summary>
    IEnumerator share()
    {
        Application.CaptureScreenshot("ycm_basketBall.png");
        yield return null;
        string path = Application.persistentDataPath + "/ycm_basketBall.png";
        SDKInterface.instance.share(Service.getInstance().f_getGameData().ctx_shareTitle, Service.getInstance().f_getGameData().ctx_share, path);
    }


	float getPerFrame() {
        return numPF * 0.6f;
    }

}
