/*
 * Shows the offer to keep going after a run ends. It displays the stored best score and this run's
 * score, plus, for the current game mode, a preview and owned count of the item that continues
 * play. Spending one item resumes the game; lacking one opens the gift window on top. Closing
 * instead routes to the game-over or menu window depending on whether the score beats the stored
 * best.
 */
using UnityEngine;

public class Window_BreakRecord : Window_Base {


    public UIButton btn_Close;
    public UIButton btn_BreakRecord;
    public UILabel lab_MaxScore;
    public UILabel lab_Score;
    public UILabel lab_Num;
    public UILabel lab_lb;

    public GameObject go_Item;
    public GameObject go_DJ_1;
	public GameObject go_DJ_2;

    private GameManager_FT go_gm_ft;
    private GameObject clone;

    public Window_BreakRecord() {

    }

    /// <summary>
    /// init runs before the base call, so the labels and the preview are ready when the window
    /// becomes active.
    /// </summary>
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID)
    {
        init();
        WindowManager.addTweenScale(gameObject, 0.3f);
        return base.OnCreateWindow(theEunmWindowID);
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID)
    {
        deleteClone();
        return base.OnDisableWindow(theEunmWindowID);
    }

	/// <summary>
	/// go_gm_ft is cached here for obc_BreakRecord, so that handler needs the window to have been
	/// opened first. LimitBall pairs with item DJ_2 and LimitTime with DJ_1. In Mix mode no preview
	/// is built and lab_Num keeps its previous text.
	/// </summary>
	void init() {
        deleteClone();

        int gameScore = Global_FT.GameScore;
		int oldScore = Service.getInstance().p_getMaxScore();
        lab_MaxScore.text = oldScore.ToString();
		lab_Score.text = gameScore.ToString();

        lab_lb.text = string.Format(Service.getInstance().f_getGameData().ctx_lb, Service.getInstance().ld_showLDScore().ToString());

        go_gm_ft = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager_FT>();
        switch (go_gm_ft.gameMode){
            case GameManager_FT.GameMode.LimitBall:
                buildGameObject(go_DJ_2);
                lab_Num.text = Service.getInstance().p_getItemCount(R.ItemId.DJ_2).ToString();
                break;
            case GameManager_FT.GameMode.LimitTime:
                buildGameObject(go_DJ_1);
                lab_Num.text = Service.getInstance().p_getItemCount(R.ItemId.DJ_1).ToString();
                break;
            case GameManager_FT.GameMode.Mix:
                break;
            default:
                break;
        }
    }

	/// <summary>
	/// Deletes the current clone first, as init does, so one preview stays.
	/// </summary>
	public void refreshWin(){
        deleteClone();
        go_gm_ft = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager_FT>();
		switch (go_gm_ft.gameMode){
		case GameManager_FT.GameMode.LimitBall:
			buildGameObject(go_DJ_2);
			lab_Num.text = Service.getInstance().p_getItemCount(R.ItemId.DJ_2).ToString();
			break;
		case GameManager_FT.GameMode.LimitTime:
			buildGameObject(go_DJ_1);
			lab_Num.text = Service.getInstance().p_getItemCount(R.ItemId.DJ_1).ToString();
			break;
		case GameManager_FT.GameMode.Mix:
			break;
		default:
			break;
		}
	}

    void deleteClone() {
        if (clone != null) {
            Destroy(clone);
        }
    }

    void Start(){
        UIEventListener.Get(btn_Close.gameObject).onClick = obc_Close;
        UIEventListener.Get(btn_BreakRecord.gameObject).onClick = obc_BreakRecord;
    }

    /// <summary>
    /// clone holds just the latest instance, which is why each call to this builder is preceded by
    /// deleteClone.
    /// </summary>
    void buildGameObject(GameObject go) {
        clone = Instantiate(go) as GameObject;
        clone.transform.parent = go_Item.transform;
        clone.transform.localPosition = Vector3.zero;
        clone.transform.localScale = new Vector3(1.75f,1.75f,1.75f);
    }

    /// <summary>
    /// The score is compared with the stored best before anything updates it. A new record opens
    /// W_GameOver and any other score opens the menu; both calls pass disableOther true. An active
    /// pause window is closed as well. A score that reaches ld_showLDScore (an equal score counts)
    /// calls ld_set_Num and passes text built from ctx_lb1 to
    /// SDKInterface.instance.huafei_choujiang.
    /// </summary>
    void obc_Close(GameObject go) {
        if (Global_FT.GameScore > Service.getInstance().p_getMaxScore()) {
            WindowManager.EnableWindow(ENUMWINDOWID.W_GameOver, true);
            Global_FT.PlayClip("win");
        } else {
            WindowManager.EnableWindow(ENUMWINDOWID.W_Menu, true);
            Global_FT.PlayClip("failure");
        }
        GameObject win = GameObject.FindGameObjectWithTag("Win_Pause");
        if (win != null && win.activeSelf) {
            Window_Pause wp = win.GetComponent<Window_Pause>();
            wp.OnDisableWindow(wp.m_WindowID);
        }


        if (Global_FT.GameScore >= Service.getInstance().ld_showLDScore()) {
            Service.getInstance().ld_set_Num();

            SDKInterface.instance.huafei_choujiang(string.Format(Service.getInstance().f_getGameData().ctx_lb1, Global_FT.GameScore.ToString() ,Service.getInstance().ld_showLDScore().ToString()));
        }

        OnDisableWindow(m_WindowID);
    }

    /// <summary>
    /// A failed item use opens the gift window with disableOther false, which leaves this window
    /// open underneath. Mix mode goes straight to the two-item gift.
    /// </summary>
    void obc_BreakRecord(GameObject go) {

        switch (go_gm_ft.gameMode){

            case GameManager_FT.GameMode.LimitBall:
                if (Service.getInstance().item_useItem(R.ItemId.DJ_2, 1)) {
                    go_gm_ft.ContinueGame();
                    OnDisableWindow(m_WindowID);
                } else {
                    WindowManager.EnableWindow_G(false, ENUM_W_G.W_One);
                }
			break;
            case GameManager_FT.GameMode.LimitTime:
                if (Service.getInstance().item_useItem(R.ItemId.DJ_1, 1)) {
                    go_gm_ft.ContinueGame();
                    OnDisableWindow(m_WindowID);
                } else {
                    WindowManager.EnableWindow_G(false, ENUM_W_G.W_One);
                }
			break;
            case GameManager_FT.GameMode.Mix:
                WindowManager.EnableWindow_G(false, ENUM_W_G.W_Two);
			break;
        default:
			break;
		}
    }

}
