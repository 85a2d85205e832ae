/*
 * Implements Payer by passing each request to AndriodFunc.call with a fixed function name and the
 * arguments packed, in order, into an object array. Nothing comes back, so results have to arrive
 * by another path.
 */
using UnityEngine;

using System.Runtime.CompilerServices;

public class Payer_Android : Payer
{

    /// <summary>
    /// These names are passed to AndriodFunc.call; both pay overloads use func_startPay and differ
    /// only in how many arguments they pack.
    /// </summary>
    private const string func_reCheck = "pay_tryPayAtStart";
    private const string func_startPay = "pay_startPay";

    /// <summary>
    /// These are values a caller can pass as payType; the three-argument pay forwards them
    /// unchanged.
    /// </summary>
    public const string PayType_Auto = "PayType_Auto";
    public const string PayType_PhonePay = "PayType_PhonePay";
    public const string PayType_AliPay = "alipay";

    public const string PayType_PhonePay_MM = "PayType_PhonePay_MM";
    public const string PayType_PhonePay_UN = "PayType_PhonePay_UN";

    private string appSimName;
    private string appActivityName;

    public Payer_Android(string appSimName)
    {
        this.appSimName = appSimName;
    }


    public override void pay(int waresIndex, int buyCount)
    {

        AndriodFunc.call(func_startPay, new object[] { waresIndex, buyCount });
    }


    public override void pay(int waresIndex, string payType, int buyCount)
    {
        AndriodFunc.call(func_startPay, new object[] { waresIndex, payType, buyCount });
    }






    /// <summary>
    /// Sends func_reCheck with an empty argument array, not with null.
    /// </summary>
    public override void tryPayAtStart()
    {

        AndriodFunc.call(func_reCheck, new object[] { });

    }


}
