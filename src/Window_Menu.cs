/*
 * Main menu window. On creation it fills in the best score, the sound icons and three role panels,
 * adds a scale tween, and on first run opens the W_R_1 window once. Its buttons start one of three
 * game modes and close the menu, open the gift window, show or hide the mode and rule panels, or
 * toggle background music. Shared state lives in Service, BGM_FT and GameManager_FT; the only
 * local state kept is a PlayerPrefs key and a static counter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Window_Menu : Window_Base {
    public UIButton btn_LimitBall;
    public UIButton btn_LimitTime;
    public UIButton btn_Mix;
    public UIButton btn_Rule;
    public UIButton btn_Gift;
    public UILabel label_MaxScore;

    public GameObject soundOnObj, soundOffObj;
    public GameObject modeUIObj;
    public GameObject ruleUIObj;

    public RoleInfoUI role1, role2, role3;

    /// <summary>
    /// 免费礼包
    /// </summary>
    public GameObject giftBak;
    /// <summary>
    /// Static, so initTG runs at most once per run of the application even if the menu is created
    /// again; the count is not saved between runs.
    /// </summary>
    private static int numTg;

    /// <summary>
    /// 是否自动获得R1
    /// </summary>
    /// <returns>The get R1.</returns>
    private static string win_getR1 = "win_getR1";
    /// <summary>
    /// Only the key's presence counts; its value is never read.
    /// </summary>
    bool autoGetR1() {
        return PlayerPrefs.HasKey(win_getR1);
    }
    /// <summary>
    /// 自动获得R1
    /// </summary>
    void autoGettingR1() {
        PlayerPrefs.SetInt(win_getR1, 1);
    }

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID) {
        init();

        WindowManager.addTweenScale(gameObject, 0.5f);
        bool r = base.OnCreateWindow(theEunmWindowID);

        StartCoroutine(showGetR1());
        return r;
    }

    void Update() {
        // Once the window's scale is exactly one, the gift button's position tween is set to
        // giftBak's x each frame, keeping its y and z, so the tween follows giftBak horizontally.
        if (gameObject.transform.localScale == Vector3.one) {
            TweenPosition t = btn_Gift.gameObject.GetComponent<TweenPosition>();
            if (t != null) {
                if (t.transform.localPosition.x != giftBak.transform.localPosition.x) {
                    t.from = new Vector3(giftBak.transform.localPosition.x, t.from.y, t.from.z);
                    t.to = new Vector3(giftBak.transform.localPosition.x, t.to.y, t.to.z);
                }

            }
        }
    }
    IEnumerator showGetR1() {
        // W_R_1 opens ten frames after creation, and the key is set afterwards, so this happens
        // once per device unless prefs are cleared.
        if (!autoGetR1()) {
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            WindowManager.EnableWindow_G(false, ENUM_W_G.W_R_1);
            autoGettingR1();
        }
    }
    void init() {


        // Refreshed on each creation, so a new best score appears when the menu is opened again.
        label_MaxScore.text = Service.getInstance().p_getMaxScore().ToString();
        if (BGM_FT.Instance.getBGM()) {
            soundOnObj.SetActive(true);
            soundOffObj.SetActive(false);
        } else {
            soundOnObj.SetActive(false);
            soundOffObj.SetActive(true);
        }
        role1.refreshRoleInfo();
        role2.refreshRoleInfo();
        role3.refreshRoleInfo();
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID) {
        return base.OnDisableWindow(theEunmWindowID);
    }

    // Use this for initialization
    void Start() {
        modeUIObj.SetActive(false);
        ruleUIObj.SetActive(false);

        // The three mode buttons and the gift button are bound here; the sound, mode and rule
        // handlers are public methods that this class does not bind.
        UIEventListener.Get(btn_LimitBall.gameObject).onClick = obc_LimitBall;
        UIEventListener.Get(btn_LimitTime.gameObject).onClick = obc_LimitTime;
        UIEventListener.Get(btn_Mix.gameObject).onClick = obc_Mix;

        UIEventListener.Get(btn_Gift.gameObject).onClick = obc_Gift;
    }

    public void OnClick_Mode() {
        WindowManager.addTweenScale(modeUIObj, 0.3f);
        modeUIObj.SetActive(true);
        if (numTg == 0) {
            SDKInterface.instance.initTG();
            numTg++;
        }
    }
    public void OnClose_Mode() {
        // The TweenScale is removed when the panel closes, so the next OnClick_Mode starts from a
        // fresh addTweenScale call.
        Destroy(modeUIObj.GetComponent<TweenScale>());
        modeUIObj.SetActive(false);
    }
    public void OnClick_Rule() {
        WindowManager.addTweenScale(ruleUIObj, 0.3f);
        ruleUIObj.SetActive(true);

        // auto show help
        Service.getInstance().win_AutoShowHelp();
    }
    public void OnClose_Rule() {
        Destroy(ruleUIObj.GetComponent<TweenScale>());
        ruleUIObj.SetActive(false);
    }
    /// <summary>
    /// Each mode handler starts its game through GameManager_FT and then disables this menu window.
    /// </summary>
    void obc_LimitBall(GameObject go) {
        GameManager_FT.Instance.StartGame_LimitBall();
        OnDisableWindow(m_WindowID);        
    }
    void obc_LimitTime(GameObject go) {
        GameManager_FT.Instance.StartGame_LimitTime();
        OnDisableWindow(m_WindowID);
    }
    void obc_Mix(GameObject go) {
        GameManager_FT.Instance.StartGame_Mix();
        OnDisableWindow(m_WindowID);
    }
    void obc_Gift(GameObject go) {
        WindowManager.EnableWindow_G(false, ENUM_W_G.W_Two);
    }
    public void OnSoundBtnClick() {
        // Flips the music setting and swaps the icons to match the new state, using the same
        // branching as init.
        if (BGM_FT.Instance.getBGM()) {
            BGM_FT.Instance.setBGM(false);
            soundOnObj.SetActive(false);
            soundOffObj.SetActive(true);
        } else {
            BGM_FT.Instance.setBGM(true);
            soundOnObj.SetActive(true);
            soundOffObj.SetActive(false);
        }
    }
}
