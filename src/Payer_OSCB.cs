/*
 * Turns payment result messages into calls on delegates that other code assigns. A success string
 * is parsed from JSON into Vo_CheckFromSer before onPayDone_Evt runs; fail and cancel carry no
 * data.
 */
using UnityEngine;

public class Payer_OSCB : MonoBehaviour
{


    public delegate void Evt_OnPaySuccess(Vo_CheckFromSer data);

    public Evt_OnPaySuccess onPayDone_Evt;

    public delegate void Evt_OnPayFailDone();

    public Evt_OnPayFailDone onPayFail_Evt;


    public delegate void Evt_OnPayCancel();

    public Evt_OnPayCancel onCancel_Evt;


    public void onPaySuccess(string data)
    {
        // A null or empty payload is dropped silently. onPayDone_Evt has no null check, so it must
        // be assigned before a success arrives.
        if (!string.IsNullOrEmpty(data))
        {
            Vo_CheckFromSer vo = JsonTooles.read<Vo_CheckFromSer>(data);

            onPayDone_Evt(vo);
        }
    }
    public void onPayFail()
    {

        if (onPayFail_Evt != null)
        {
            onPayFail_Evt();
        }
    }

    public void onCancel()
    {
        if (onCancel_Evt != null)
        {
            onCancel_Evt();
        }
    }



}
