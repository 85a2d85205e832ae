/*
 * In-game overlay holding the pause button and panel, the boom and super buttons, the mode's time
 * bar or ball counter, and a first-time guide. Creation sets these up from GameManager_FT and
 * Service state. EventManager events later show the boom button, show the pause button when the
 * mode start ends, and run the mode start sequence once the guide closes. The pause panel's
 * buttons resume, restart or return to the menu, and each one removes the panel's TweenScale and
 * hides it.
 */
using UnityEngine;

public class Window_Pause : Window_Base {
    public GameObject pauseUI;
    public GameObject pauseBtn;
    public UIButton boomBtn;
    public GameObject leftBallUI;
    public GameObject timeBarUI;
    public ModeStartUI modeStartUI;
    public GameObject guideUIObj;

    public UILabel lb_superCount;

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID) {
        // While the start sequence runs the pause button stays hidden; OnModeStartEnd shows it
        // again.
        if (GameManager_FT.Instance.isStart)
            pauseBtn.SetActive(false);
        else
            pauseBtn.SetActive(true);

        // Mix and any other mode match no case, so the time bar and the ball counter both keep
        // their previous state.
        switch (GameManager_FT.Instance.gameMode) {
            case GameManager_FT.GameMode.LimitTime:
                timeBarUI.SetActive(true);
                leftBallUI.SetActive(false);
                break;
            case GameManager_FT.GameMode.LimitBall:
                timeBarUI.SetActive(false);
                leftBallUI.SetActive(true);
                break;

        }

        // The guide appears only the first time, and the call below records that it was shown; in
        // that case modeStartUI.Init waits until OnShowGuideUI reports the guide closed.
        if (!Service.getInstance().win_ed_OperatHelp()) {
            guideUIObj.SetActive(true);

            Service.getInstance().win_operatHelp();
        } else {
            guideUIObj.SetActive(false);

            if (GameManager_FT.Instance.isStart) {
                modeStartUI.Init();
            }
        }

        refreshSuperCount();

        return base.OnCreateWindow(theEunmWindowID);
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID) {
        return base.OnDisableWindow(theEunmWindowID);
    }

    // Use this for initialization
    void Start() {
        // The boom button stays hidden until OnShowBoomBtn(true) arrives.
        boomBtn.gameObject.SetActive(false);

        // These handlers are removed again in OnDestroy.
        EventManager.OnShowBoomBtn += OnShowBoomBtn;
        EventManager.OnModeStartEnd += OnModeStartEnd;
        EventManager.OnShowGuideUI += OnShowGuideUI;
    }

    void OnDestroy() {
        EventManager.OnShowBoomBtn -= OnShowBoomBtn;
        EventManager.OnModeStartEnd -= OnModeStartEnd;
        EventManager.OnShowGuideUI -= OnShowGuideUI;
    }

    public void OnPauseClick() {
        GameManager_FT.Instance.OnBtn_Game_Pause();

        WindowManager.addTweenScale(pauseUI, 0.3f);
        pauseUI.SetActive(true);
    }
    public void OnReturnStartMenuClick() {
        // Order: the game returns to the menu, the pause panel closes, the menu window opens, this
        // window is disabled, and listeners are told the game finished.
        GameManager_FT.Instance.On_Pause_ReturnMainManu();

        Destroy(pauseUI.GetComponent<TweenScale>());
        pauseUI.SetActive(false);

        WindowManager.EnableWindow(ENUMWINDOWID.W_Menu, true);
        OnDisableWindow(m_WindowID);

        EventManager.NotifyOnFinishGame();
    }
    /// <summary>
    /// Restart keeps this window open and only hides the pause panel before announcing that the
    /// game finished.
    /// </summary>
    public void OnRestartClick() {
        GameManager_FT.Instance.OnBtn_Pause_Restart();

        Destroy(pauseUI.GetComponent<TweenScale>());
        pauseUI.SetActive(false);

        EventManager.NotifyOnFinishGame();
    }
    public void OnContinueClick() {
        GameManager_FT.Instance.OnBtn_Pause_Back();

        Destroy(pauseUI.GetComponent<TweenScale>());
        pauseUI.SetActive(false);
    }
    public void OnSuperBtnClick() {
        SDKInterface.instance.evt_send("Super_Click");

        // Super is used only while playing and not already in super state; otherwise the click is
        // only logged.
        if (GameManager_FT.Instance.gameState == GameManager_FT.GameState.Playing && Global_FT.bSuperState == false) {
            // One DJ_3 item is consumed. If p_useItem returns false, the game pauses and the
            // W_One_Gaming window opens instead, and the count label is left as it is.
            if (Service.getInstance().p_useItem(R.ItemId.DJ_3, 1)) {
                SDKInterface.instance.evt_send("Super_Use");

                GameManager_FT.Instance.SuperBall();

                refreshSuperCount();
            }
            else {
                GameManager_FT.Instance.OnBtn_Game_Pause();
                WindowManager.EnableWindow_G(false, ENUM_W_G.W_One_Gaming);

                SDKInterface.instance.evt_send("Super_Try2Buy");
            }
        }
    }

    public void refreshSuperCount() {
        // A count of zero or less leaves the label empty rather than showing 0.
        if (Service.getInstance().p_getItemCount(R.ItemId.DJ_3) > 0) {
            lb_superCount.text = Service.getInstance().p_getItemCount(R.ItemId.DJ_3).ToString();
        } else {
            lb_superCount.text = string.Empty;
        }
    }

    private void OnShowBoomBtn(bool isShow) {
        if (isShow)
            boomBtn.gameObject.SetActive(true);
        else
            boomBtn.gameObject.SetActive(false);
    }

    private void OnModeStartEnd() {
        pauseBtn.SetActive(true);
    }

    public void OnBoomBtnClick() {
        Character_FT.Instance.Boom();
    }

    /// <summary>
    /// Closing the guide starts the mode start sequence if the game is starting; showing the guide
    /// does nothing here.
    /// </summary>
    private void OnShowGuideUI(bool isShow) {
        if (!isShow) {
            if (GameManager_FT.Instance.isStart) {
                modeStartUI.Init();
            }
        }
    }
}
