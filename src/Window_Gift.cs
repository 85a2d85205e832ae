/*
 * Fills one shared purchase window with the layout chosen by the static w_Type, which
 * WindowManager.EnableWindow_G sets just before opening it. Each opening clears every section,
 * then shows one of two things: the item background Gbg with a single-item (go1) or two-item (go2)
 * layout, or the role background Rbg with a role preview. It writes the offer text from a Vo_Pay
 * record. The buy button passes the pay id that matches the displayed offer to
 * GameDoorTemplate.payer and closes the window.
 */
using UnityEngine;

public class Window_Gift : Window_Base {

    public GameObject btn_Close;

    public GameObject btn_getGift;
	public GameObject go1;
	public GameObject go2;
    private GameObject clone;
    public GameObject go_DJ_1;
	public GameObject go_DJ_2;
    public GameObject go_DJ_3;

    public GameObject Gbg;
    public GameObject Rbg;
    public GameObject Rbg_k;
	public GameObject go_R_1;
	public GameObject go_R_2;
	public GameObject go_R_3;


    public UILabel ctx_pay;
    public UILabel ctx_R_des;
    public GameObject name2;
    public GameObject name3;
    public UILabel ctx_DJ_num1;
    public UILabel ctx_DJ_num2;
    public UILabel ctx_DJ_num;

    public GameObject Li2;

    /// <summary>
    /// Static so that callers can choose the layout without a reference to the window; W_Two
    /// applies until a caller sets another value.
    /// </summary>
    public static ENUM_W_G w_Type = ENUM_W_G.W_Two;

	void Start () {
		UIEventListener.Get(btn_Close).onClick = obc_Close;
		UIEventListener.Get(btn_getGift).onClick = obc_GetGift;
	}
    /// <summary>
    /// init runs before the base call, so the chosen layout is in place by the time ActiveWindow
    /// shows the object.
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
    /// clear runs first, so sections and the preview from an earlier opening never linger, and the
    /// close button is shown again after W_R_1 hid it. Offer texts use v.des as a format string,
    /// with the price for the same number as {0} and getToushuTel as {1}; for example, W_R_2 reads
    /// record P_4 and price 4. For W_One, a Mix game mode builds no preview and leaves ctx_pay
    /// unchanged, while Gbg and go1 still show.
    /// </summary>
    void init() {
        clear();
        btn_Close.SetActive(true);
        switch (w_Type) {
            case ENUM_W_G.W_One:
                Gbg.SetActive(true);
                go1.SetActive(true);
                GameManager_FT gmft = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager_FT>();
                if (gmft.gameMode == GameManager_FT.GameMode.LimitBall)
                {
                    buildGameObject(go_DJ_2, go1, new Vector3(1.5f, 1.5f, 1.5f));
                    Vo_Pay v = Service.getInstance().f_getVo_VoPay(R.PayId.P_3);
                    ctx_pay.text = string.Format(v.des, SDKInterface.instance.getLibaoPrice(3), SDKInterface.instance.getToushuTel());
                    ctx_DJ_num.text = v.buyCount1.ToString();
                }
                else if (gmft.gameMode == GameManager_FT.GameMode.LimitTime)
                {
                    buildGameObject(go_DJ_1, go1, new Vector3(1.5f, 1.5f, 1.5f));
                    Vo_Pay v = Service.getInstance().f_getVo_VoPay(R.PayId.P_2);
                    ctx_pay.text = string.Format(v.des, SDKInterface.instance.getLibaoPrice(2), SDKInterface.instance.getToushuTel());
                    ctx_DJ_num.text = v.buyCount1.ToString();
                }
                break;
            case ENUM_W_G.W_One_Gaming:
                Gbg.SetActive(true);
                go1.SetActive(true);
                    buildGameObject(go_DJ_3, go1, new Vector3(1.5f, 1.5f, 1.5f));
                    Vo_Pay v3 = Service.getInstance().f_getVo_VoPay(R.PayId.P_6);
                    ctx_pay.text = string.Format(v3.des, SDKInterface.instance.getLibaoPrice(6), SDKInterface.instance.getToushuTel());
                    ctx_DJ_num.text = v3.buyCount1.ToString();
                break;
            case ENUM_W_G.W_Two:
                Gbg.SetActive(true);
                go2.SetActive(true);
                Vo_Pay v2 = Service.getInstance().f_getVo_VoPay(R.PayId.P_1);
                ctx_pay.text = string.Format(v2.des, SDKInterface.instance.getLibaoPrice(1), SDKInterface.instance.getToushuTel());
                ctx_DJ_num1.text = v2.buyCount1.ToString();
                ctx_DJ_num2.text = v2.buyCount2.ToString();
                break;
            // The first role has no price: its description is the offer text, the close button is
            // hidden, and Li2 is shown.
            case ENUM_W_G.W_R_1:
                Rbg.SetActive(true);
                Li2.SetActive(true);
                buildGameObject(go_R_1, Rbg_k, Vector3.one);
                btn_Close.SetActive(false);
                Vo_Role vr1 = Service.getInstance().f_getVo_VoRole(R.RoleId.R_1);
                ctx_R_des.text = vr1.name;
                ctx_pay.text = vr1.des;
                break;
            case ENUM_W_G.W_R_2:
                Rbg.SetActive(true);
                buildGameObject(go_R_2, Rbg_k, Vector3.one);
                Vo_Pay v_R2 = Service.getInstance().f_getVo_VoPay(R.PayId.P_4);
                ctx_pay.text = string.Format(v_R2.des, SDKInterface.instance.getLibaoPrice(4), SDKInterface.instance.getToushuTel());
                Vo_Role vr = Service.getInstance().f_getVo_VoRole(R.RoleId.R_2);
                ctx_R_des.text = vr.des;
                name2.SetActive(true);
                break;
            case ENUM_W_G.W_R_3:
                Rbg.SetActive(true);
                buildGameObject(go_R_3, Rbg_k, Vector3.one);
                Vo_Pay v_R3 = Service.getInstance().f_getVo_VoPay(R.PayId.P_5);
                ctx_pay.text = string.Format(v_R3.des, SDKInterface.instance.getLibaoPrice(5), SDKInterface.instance.getToushuTel());
                Vo_Role vr3 = Service.getInstance().f_getVo_VoRole(R.RoleId.R_3);
                ctx_R_des.text = vr3.des;
                name3.SetActive(true);
                break;
            default:
                break;
        }
	}
	void clear() {
        Gbg.SetActive(false);
        Rbg.SetActive(false);
		go2.SetActive(false);
		go1.SetActive(false);
        name2.SetActive(false);
        name3.SetActive(false);
        Li2.SetActive(false);
        deleteClone();
    }
    /// <summary>
    /// Uses the same single clone field as deleteClone, so clear must run before building;
    /// otherwise an older preview would stay in the scene.
    /// </summary>
    void buildGameObject(GameObject go, GameObject father, Vector3 v3) {
        clone = Instantiate(go) as GameObject;
        clone.transform.parent = father.transform;
        clone.transform.localPosition = Vector3.zero;
        clone.transform.localScale = v3;
    }
    void deleteClone() {
        if (clone != null) {
            Destroy(clone);
        }
    }

    /// <summary>
    /// Closing the W_One_Gaming offer also calls OnBtn_Pause_Back on the GameManager_FT instance
    /// before hiding.
    /// </summary>
    void obc_Close(GameObject go) {
        if (w_Type == ENUM_W_G.W_One_Gaming) {
            GameManager_FT.Instance.OnBtn_Pause_Back();
        }
        OnDisableWindow(m_WindowID);
    }

    /// <summary>
    /// The pay numbers mirror init: 3 or 2 by game mode for W_One, then 6, 1, 4 and 5 for the other
    /// types, and none for W_R_1. The window closes right after the pay call returns, without
    /// checking any result here.
    /// </summary>
    void obc_GetGift(GameObject go) {
        Debug.LogError("hit");
        switch (w_Type)
        {
            case ENUM_W_G.W_One:
                GameManager_FT gmft = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager_FT>();
                if (gmft.gameMode == GameManager_FT.GameMode.LimitBall)
                {
                    GameDoorTemplate.payer.pay(3,1);
                }
                else if (gmft.gameMode == GameManager_FT.GameMode.LimitTime)
                {
                    GameDoorTemplate.payer.pay(2,1);
                }
                break;
            case ENUM_W_G.W_One_Gaming:
                GameDoorTemplate.payer.pay(6, 1);
                break;
            case ENUM_W_G.W_Two:
                GameDoorTemplate.payer.pay(1,1);
                break;
            case ENUM_W_G.W_R_1:
                break;
            case ENUM_W_G.W_R_2:
                GameDoorTemplate.payer.pay(4,1);
                break;
            case ENUM_W_G.W_R_3:
                GameDoorTemplate.payer.pay(5,1);
                break;
            default:
                break;
        }



        OnDisableWindow(m_WindowID);
    }
	
}
