/*
 * Acts as the game-side entry point to the platform. Start publishes the component as the static
 * instance and then runs the base Start. initSerivces wires the payment callbacks: a success's
 * waresIndex is mapped to a PayId and reported to Service, and a cancel during a W_One_Gaming gift
 * window resumes through GameManager_FT's pause handler. The remaining methods wrap
 * AndriodFunc.call for device info, sharing, events and gift prices, and hand pay requests to
 * payer.
 */
using UnityEngine;
using System;



public class SDKInterface : GameDoorTemplate
{


	public static SDKInterface instance = null;

	void Start ()
	{
		// instance is assigned before base.Start runs. Because the field is static, the last
		// SDKInterface to start replaces any earlier one.
		instance = this;	
		base.Start();
	}





    // Update is called once per frame
    void Update ()
	{

	}


    protected override void initSerivces()
    {
        // The waresIndex field of the parsed payload decides which pay id is credited; the
        // LogError line prints it on every success.
        this.payer_callBack.onPayDone_Evt = delegate(Vo_CheckFromSer data)
        {
            int _waresIndex = data.waresIndex;
            Debug.LogError("onPayDone_Evt" + _waresIndex);
            paydone ( _waresIndex );
        };
        payer_callBack.onPayFail_Evt = delegate()
        {
          
        };
        // The cancel handler acts only when the gift window type is W_One_Gaming, in which case it
        // calls OnBtn_Pause_Back; for any other window type it does nothing.
        this.payer_callBack.onCancel_Evt = delegate()
        {
            if(Window_Gift.w_Type == ENUM_W_G.W_One_Gaming )
            {
                GameManager_FT.Instance.OnBtn_Pause_Back();
            }

        };

        this.exitCtrl.evt_OnExit = delegate()
        {
           
        };
    }



    static void paydone( int waresIndex )
    {
        // Indexes 1 through 6 map to P_1 through P_6. Any other index, such as 0 or 7, matches no
        // case, so nothing is reported to Service.
        switch (waresIndex)
        {
            case 1:                
                Service.getInstance().pay_SuccessPay(R.PayId.P_1);
                break;
            case 2:
                Service.getInstance().pay_SuccessPay(R.PayId.P_2);
                break;
            case 3:
                Service.getInstance().pay_SuccessPay(R.PayId.P_3);
                break;
            case 4:
                Service.getInstance().pay_SuccessPay(R.PayId.P_4);
                break;
            case 5:
                Service.getInstance().pay_SuccessPay(R.PayId.P_5);
                break;
            case 6:
                Service.getInstance().pay_SuccessPay(R.PayId.P_6);
                break;
        }

    }


    protected override void initShowLv()
    {

    }



    /// <summary>
    /// Returns a new random GUID on every call, so two calls never return the same id.
    /// </summary>
    protected override string getPlayerID()
    {
        return Guid.NewGuid().ToString();
    }

    protected override string getActivityFullName()
    {
        return "com.rallezo.basketBall.UnityPlayerNativeActivity";
    }

    protected override string getSimName()
    {
        return "BasketBall";
    }



    /// <summary>
    /// Each info_ method asks AndriodFunc.call for a string under a function name equal to the
    /// method's own name, with no arguments.
    /// </summary>
    public string info_getPackName()
    {

        return AndriodFunc.call<string>("info_getPackName", new object[0]);
    }

    public string info_getVerName()
    {
        return AndriodFunc.call<string>("info_getVerName", new object[0]);
    }

    public string info_getVerCode()
    {

        return AndriodFunc.call<string>("info_getVerCode", new object[0]);
    }

    public string info_getChannel()
    {

        return AndriodFunc.call<string>("info_getChannel", new object[0]);
    }


    public string info_getMODEL()
    {

        return AndriodFunc.call<string>("info_getMODEL", new object[0]);
    }




    /// <summary>
    /// Arguments are passed in the order title, text, file name; R.share.png is the file-name
    /// constant defined for this.
    /// </summary>
    public void share(string title, string txt, string fileName)
    {

        AndriodFunc.call("share", new object[] { title, txt, fileName });
 
    }




    /// <summary>
    /// This overload and the next use the same function name and differ only in whether param is
    /// appended.
    /// </summary>
    public void evt_send(string evtID)
    {

        AndriodFunc.call("evt_send", new object[] { evtID });

    }
   
    public void evt_send(string evtID, string param)
    {

        AndriodFunc.call("evt_send", new object[] { evtID, param });

    }


    public void initTG()
    {
        AndriodFunc.call("initTG", new object[] { });
    }



    /// <summary>
    /// 这个是真的支付的接口
    /// </summary>
    /// <param name="waresIndex"></param>
    /// <param name="buyCount"></param>
    public void pay( int waresIndex,int buyCount )
    {
       
        payer.pay(waresIndex, buyCount); // 真是支付时，这里不能为NULL
    }
    public void pay(int waresIndex, string payType, int buyCount)
    {

        payer.pay(waresIndex, payType, buyCount); // 真是支付时，这里不能为NULL
    }


    /// <summary>
    /// waresIndex is boxed into the argument array, and the price comes back as a string, not a
    /// number.
    /// </summary>
    public string getLibaoPrice(int waresIndex)     //获得礼包的金额
    {
        return AndriodFunc.call<string>("getLibaoPrice", new object[] { waresIndex });

 
    }


    public string getToushuTel()        //投诉电话
    {
        // The function name sent is getTouSuTel, capitalised differently from this method's name.
        return AndriodFunc.call<string>("getTouSuTel", new object[] { });
    }









    public void huafei_choujiang(string text) //抽奖充话费
    {
        AndriodFunc.call("huafei_choujiang", new object[] { text });

    }






    public void tryPayAtStart()
    {
        payer.tryPayAtStart(); // 真是支付时，这里不能为NULL
    }


}
