/*
 * Central access point for game configuration and saved progress. On start it forces the data,
 * item, role and payment tables to load and creates the archive wrapper over PlayerPrefs. Item and
 * role reads are handed out as clones, so callers get their own copies rather than the shared
 * table entries. The game data record can be read shared or cloned. It also applies item use,
 * grants purchased goods and refreshes any open windows that show them, and keeps a few one-time
 * flags and a counter in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class Service : MonoBehaviour {
	private ServiceUtil_Archive su_archive;

	void Start () {
		// Reading each instance property triggers that table's one-time load; the ToString results
		// are discarded.
		Factory_GameData.instance.ToString();
		Factory_Item.instance.ToString();
		Factory_Role.instance.ToString();
		Factory_Pay.instance.ToString();

		// The p_ methods all go through this archive, so they need Start to have run first.
		su_archive=new ServiceUtil_Archive();
	}

	public static Service getInstance(){
		// GameObject.Find only finds active objects, so an active object with this exact name that
		// carries Service must be in the scene.
		GameObject obj=GameObject.Find("_0InitService");
		return obj.GetComponent<Service>();
	}

	public Vo_GameData f_getGameData(){
		return Factory_GameData.instance.getVo();
	}

	public Vo_GameData f_getGameData_C(){
		return Factory_GameData.instance.getVo().cloneVo();
	}

	public List<Vo_Item> f_getList_VoItem(){
		List<Vo_Item> list_Vo=Factory_Item.instance.getList();
		List<Vo_Item> list_clone=new List<Vo_Item>();

		foreach(Vo_Item vo in list_Vo){
			list_clone.Add(vo.cloneVo());
		}

		return list_clone;
	}

	public Vo_Item f_getVo_VoItem(string itemId){
		// The id must exist in the item table, since its lookup result is cloned directly; the
		// role and payment getters below work the same way.
		return Factory_Item.instance.getVo(itemId).cloneVo();
	}

	public Vo_Role f_getVo_VoRole(string roleId){
		return Factory_Role.instance.getVo(roleId).cloneVo();
	}

	public Vo_Pay f_getVo_VoPay(string payId){
		return Factory_Pay.instance.getVo(payId).cloneVo();
	}

	public List<Vo_Role> f_getList_VoRole(){
		List<Vo_Role> list_Vo=Factory_Role.instance.getList();
		List<Vo_Role> list_clone=new List<Vo_Role>();

		foreach(Vo_Role vo in list_Vo){
			list_clone.Add(vo.cloneVo());
		}

		return list_clone;
	}

	public string p_getCurRId(){
		return su_archive.getCurRId();
	}

	public void p_setCurRId(string RId){
		su_archive.setCurRId(RId);
	}

	public int p_getMaxScore(){
		return su_archive.getMaxScore();
	}

	public void p_setMaxScore(int maxScore){
		su_archive.setMaxScore(maxScore);
	}

	public bool p_ownRole(string rId){
		return su_archive.ownRole(rId);
	}

	public int p_getItemCount(string itemId){
		return su_archive.getItem(itemId);
	}

	public void p_receiveItem(string itemId, int count){
		su_archive.receiveItem(itemId, count);
	}

	public bool p_useItem(string itemId, int count){
		return su_archive.useItem(itemId, count);
	}

	/// <summary>
	/// Spends one unit of the given item from the saved stock. Only if that succeeds does it add
	/// the item's configured value to the running game time or ball count. Ids other than these two
	/// return false.
	/// </summary>
	public bool item_useItem(string itemId, int count){
		bool success=false;
		if(itemId!=null){
			switch (itemId){
			case R.ItemId.DJ_1:
				if(Service.getInstance().p_useItem(R.ItemId.DJ_1, 1)){
					Global_FT.time_game+=f_getVo_VoItem(R.ItemId.DJ_1).itemValue;
					success=true;
				}
				break;
			case R.ItemId.DJ_2:
				if(Service.getInstance().p_useItem(R.ItemId.DJ_2, 1)){
					Global_FT.ballCount+=f_getVo_VoItem(R.ItemId.DJ_2).itemValue;
					success=true;
				}
				break;
			}
		}

		return success;
	}

	private static string key_ld_num="key_ld_num";
	private static int ld_score=20;
	private static int ld_numMax=5;

	public int ld_get_Num(){
		// The counter reads as 1 when it has never been saved.
		return PlayerPrefs.GetInt(key_ld_num, 1);
	}

	public void ld_set_Num(){
		PlayerPrefs.SetInt(key_ld_num, ld_get_Num()+1);
	}

	/// <summary>
	/// Scales the counter by 20 and caps it at 5 steps. A count of 3 gives 60, and any count above
	/// 5 gives 100.
	/// </summary>
	public int ld_showLDScore(){
		if(ld_get_Num()>ld_numMax){
			return ld_numMax*ld_score;
		}

		return ld_get_Num()*ld_score;
	}

	/// <summary>
	/// Grants both goods of a purchase record. pay_getDX skips an empty id or a non-positive count
	/// in either slot.
	/// </summary>
	public void pay_SuccessPay(string PId){
		Vo_Pay vo=f_getVo_VoPay(PId);
		if(vo!=null){
			pay_getDX(vo.buyId1, vo.buyCount1);
			pay_getDX(vo.buyId2, vo.buyCount2);
		}
	}

	private void pay_getDX(string id, int count){
		if(id!=null && id.Length>0 && count>0){
			// Ids containing the item marker are checked before the role marker and go to the
			// stock. Items other than DJ_3 refresh an open record window instead of the pause
			// window.
			if(id.Contains(R.ObjectType.DJ_)){
				su_archive.receiveItem(id, count);

				if(id.Equals(R.ItemId.DJ_3)){
					refreshCount_pause();
				}else{
					refreshOther_br();
				}
			}else if(id.Contains(R.ObjectType.R_)){
				// The role is unlocked and the menu is told first. It then becomes the current
				// role before the menu hears of the selection, so the selection sees the new id.
				su_archive.receiveARole(id);
				refreshOther_m(id);
				p_setCurRId(id);
				onSelect_m();
			}
		}
	}

	private static void refreshOther_br(){
		GameObject obj=GameObject.FindGameObjectWithTag("Win_BreakRecord");
		if(obj!=null && obj.activeSelf){
			Window_BreakRecord window=obj.GetComponent<Window_BreakRecord>();
			window.refreshWin();
		}
	}

	/// <summary>
	/// When the pause window is open, a freshly bought DJ_3 is used at once. The pause back action
	/// runs, one unit is spent, the super ball starts, and the window redraws its count.
	/// </summary>
	private static void refreshCount_pause(){
		GameObject obj=GameObject.FindGameObjectWithTag("Win_Pause");
		if(obj!=null && obj.activeSelf){
			GameManager_FT.Instance.OnBtn_Pause_Back();
			if(Service.getInstance().p_useItem(R.ItemId.DJ_3, 1)){
				SDKInterface.instance.evt_send("Super_Use");
				GameManager_FT.Instance.SuperBall();
			}

			Window_Pause window=obj.GetComponent<Window_Pause>();
			window.refreshSuperCount();
		}
	}

	private static void refreshOther_m(string rid){
		GameObject obj=GameObject.FindGameObjectWithTag("Win_Menu");
		if(obj!=null && obj.activeSelf){
			EventManager.NotifyOnUnlockRole(rid);
		}
	}

	private static void onSelect_m(){
		GameObject obj=GameObject.FindGameObjectWithTag("Win_Menu");
		if(obj!=null && obj.activeSelf){
			EventManager.NotifyOnSelectRole();
		}
	}

	private static string win_showHelp="win_showHelp";

	public bool win_ed_AutoShowHelp(){
		// Only the key's presence matters; the stored 1 is never read.
		return PlayerPrefs.HasKey(win_showHelp);
	}

	public void win_AutoShowHelp(){
		if(!win_ed_AutoShowHelp()){
			PlayerPrefs.SetInt(win_showHelp, 1);
		}
	}

	private static string win_OperatHelp="win_OperatHelp";

	public bool win_ed_OperatHelp(){
		// Only the key's presence matters; the stored 1 is never read.
		return PlayerPrefs.HasKey(win_OperatHelp);
	}

	public void win_operatHelp(){
		if(!win_ed_OperatHelp()){
			PlayerPrefs.SetInt(win_OperatHelp, 1);
		}
	}
}
