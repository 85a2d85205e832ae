using UnityEngine;

/// <summary>
/// Filled from the JSON string passed to Payer_OSCB.onPaySuccess.
/// </summary>
public class Vo_CheckFromSer {

	public string exorderno; // 成功订单号
	public string channel;   // 渠道
	public string waresid; 	 // 支付编码
    public int waresIndex;      //商品序列
	public int waresCount;      //购买个数
    public string status; // "-1 未查询出服务端的状态，1支付成功，0失败(服务端的状态)

}
